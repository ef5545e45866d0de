/*
 * On click, saves the player's name and picks the next scene. The typed name is used, or a random
 * default drawn from the list for the player's side and sex, but only while a SaveServer instance
 * exists. It then sets the music, remembers the current scene for going back, and loads either the
 * game or the main menu.
 */
using UnityEngine;

public enum SceneMusic{
	Game=0,
	Town,
	Menu
}

public class SaveName : MonoBehaviour {

	public UILabel input;
	public string FirstSceneName = null;
	public string SceneName = null;
	public string SecondSceneName = "MainMenu";
	
	public bool LoadingScene = true;
	
	public SceneMusic SM = SceneMusic.Game;
	
	void OnClick(){

		if (SaveServer.Instance){
			// Any side other than "Light" uses the Dark lists, and any sex other than "Male" uses
			// the Woman lists.
			if (input.text.Length>0){
				GameStats.SetName( input.text );	
			} else {
				if (GameStats.GetSide() == "Light"){
					if (GameStats.GetSex() == "Male"){
						GameStats.SetName( DefaulNickName.LightMan[Random.Range(0, DefaulNickName.LightMan.Length)] );	
					} else {
						GameStats.SetName( DefaulNickName.LightWoman[Random.Range(0, DefaulNickName.LightWoman.Length)] );	
					}
				} else {
					if (GameStats.GetSex() == "Male"){
						GameStats.SetName( DefaulNickName.DarkMan[Random.Range(0, DefaulNickName.DarkMan.Length)] );	
					} else {
						GameStats.SetName( DefaulNickName.DarkWoman[Random.Range(0, DefaulNickName.DarkWoman.Length)] );	
					}
				}
			}
			SaveServer.Instance.Save();
		}
		MusicManager.SM = SM;
		// Recorded before any load, while loadedLevelName still names the current scene.
		BackScene.SceneName = Application.loadedLevelName;
		// With LoadingScene the target goes into Loading.scenename and the "Loading" scene loads
		// it; otherwise the target loads directly.
		if (LoadingScene){
			// A fight count of 0 leads into SceneName; any other count returns to SecondSceneName
			// with the main menu tab selected.
			if (GameStats.GetFight()==0){
				Loading.scenename = SceneName;
				EscapeStateClass.state = State.Game;
			} else {
				Loading.scenename = SecondSceneName;
				StartMenuSelect.sel = MenuSelector.Menu;
				EscapeStateClass.state = State.MainMenu;
			}
			Application.LoadLevel("Loading");		
		} else {
			if (GameStats.GetFight()==0){
				EscapeStateClass.state = State.Game;
				Application.LoadLevel(SceneName);
			} else {
				StartMenuSelect.sel = MenuSelector.Menu;
				EscapeStateClass.state = State.MainMenu;
				Application.LoadLevel(SecondSceneName);
			}	
		}
	}
}
