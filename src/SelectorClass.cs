using UnityEngine;

/// <summary>
/// Static relay for selections: the spell card picked (by key), a button of a group, a unit card.
/// On a button, a click selects its Number in its Group.
/// </summary>
public class SelectorClass : MonoBehaviour {
	public int Group, Number;

	public delegate void SelectButtonDelegate(int group, int number);
	public static event SelectButtonDelegate OnSelectButton = delegate { };

	public delegate void SelectMagicDelegate(string key);
	public static event SelectMagicDelegate OnSelectMagic = delegate { };

	public delegate void SelectEnemyDelegate(int number);
	public static event SelectEnemyDelegate OnSelectEnemyButton = delegate { };

	public static void SelectMagic(string key) {
		OnSelectMagic(key);
	}
	public static void OnSelect(int group, int number) {
		OnSelectButton(group, number);
	}
	public static void OnSelectEnemy(int number) {
		OnSelectEnemyButton(number);
	}
	void OnClick() {
		OnSelect(Group, Number);
	}
}
