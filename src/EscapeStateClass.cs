/*
 * Maps the current screen State to where Escape should lead: on Escape it stores that target in
 * NextState for ClickStateClass buttons to match, or quits from Menu and MainMenu.
 */
using UnityEngine;

public class EscapeStateClass : MonoBehaviour {
	/// <summary>
	/// Shared across scenes; StartStateClass and ClickStateClass overwrite it, and it starts as the
	/// enum's zero value.
	/// </summary>
	public static State state = default(State);
	public static State NextState;

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			switch(state)
			{
			case State.Menu:
				Application.Quit();
				break;
			case State.Gender:
				NextState=State.Menu;
				break;
			case State.Name:
				NextState=State.Gender;
				break;
			case State.Game:
				NextState=State.Pause;
				break;
			case State.Pause:
				NextState=State.Game;
				break;
			case State.GameSettings:
				NextState=State.Game;
				break;
			case State.MainMenu:
				Application.Quit();
				break;
			case State.MenuSettings:
				NextState=State.MainMenu;
				break;
			case State.TopPlayers:
				NextState=State.MainMenu;
				break;
			case State.Base:
				NextState=State.MainMenu;
				break;
			case State.Shop:
				NextState=State.MainMenu;
				break;
			case State.Bank:
				NextState=State.MainMenu;
				break;
			case State.CharacteristicInGame:
				NextState=State.Game;
				break;
			case State.CharacteristicInMenu:
				NextState=State.MainMenu;
				break;
			// OpenChest, EndGame and any unlisted State resolve to Default, so no button matches
			// unless one is set to Default.
			case State.OpenChest:
				NextState=State.Default;//Будет изменено после зактрытия окна
			break;
			case State.EndGame:
				NextState=State.Default;//Будет изменено после зактрытия окна
			break;
			case State.AreYouSureGame:
				NextState=State.Game;
				break;
			default:
				NextState=State.Default;//Будет изменено после зактрытия окна
			break;
			}

		}
	}
}
