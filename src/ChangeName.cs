/*
 * Shows Price on a label. A click spends that much gold and loads the Menu scene, or, if gold is
 * short, stores the current scene name and opens the Bank.
 */
using UnityEngine;

public class ChangeName : MonoBehaviour
{
	public UILabel text;
	public int Price = 100;
	void Start () 
	{
		text.text = Price.ToString();
	}
	void OnClick ()
	{
		
		if(GameStats.GetGold()>=Price)
		{
			GameStats.SetGold(GameStats.GetGold()-Price);
			Application.LoadLevel("Menu");
			EscapeStateClass.state = State.Menu;
		}
		else
		{
			BackScene.SceneName = Application.loadedLevelName;
			StartMenuSelect.sel = MenuSelector.Bank;
			Application.LoadLevel("Bank");
			EscapeStateClass.state = State.Bank;
		}
	}
}
