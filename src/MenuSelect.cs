/*
 * Clicking stores this button's menu choice in StartMenuSelect.sel, which StartMenuSelect reads
 * when it next starts.
 */
using UnityEngine;

public class MenuSelect : MonoBehaviour {

	public MenuSelector sel = MenuSelector.Menu;

	void OnClick(){
		StartMenuSelect.sel = sel;
	}
}
