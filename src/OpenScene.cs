/*
 * On click, this initialises purchasing, saves through SaveServer when one exists and records the
 * current scene in BackScene. It then loads FirstSceneName when GetFight() is 0, and SceneName
 * otherwise.
 */
using UnityEngine;

public class OpenScene : MonoBehaviour {
	public string FirstSceneName;
	public string KeyForFirst = "FirstPlay";
	public string SceneName;
	public bool LoadingScene = true;
	
	public SceneMusic SM;
	
	private void OnClick() {
		Purchaser.instance.Initialize();
		if (SaveServer.Instance)
			SaveServer.Instance.Save();
		BackScene.SceneName = Application.loadedLevelName;
		// With LoadingScene set, the target scene is passed through Loading.scenename and the
		// "Loading" scene opens instead.
		if (LoadingScene) {
			MusicManager.SM = SM;
			if (GameStats.GetFight()  == 0) {
				Loading.scenename = FirstSceneName;
			}
			else {
				Loading.scenename = SceneName;
			}
			Application.LoadLevel("Loading");
		} else 
			if (GameStats.GetFight() == 0) {
				Application.LoadLevel(FirstSceneName);
			}
			else {
				Application.LoadLevel(SceneName);
			}
	}
}
