/*
 * Keeps the OpenScene's first-scene name at Prefix + Postfix ("TutorialLevel" by default) and its
 * other scene name at Postfix. The names are set at Start and again on every SideAndSexEvent,
 * whose arguments are ignored.
 */
using UnityEngine;

public class OpenSceneRedactor : MonoBehaviour {
	public OpenScene OS;
	public string Prefix = "Tutorial";
	public string Postfix = "Level";
		private void Start() {
		MenuAgregator.SideAndSexEvent += new MenuAgregator.SideAndSexDelegate(SetSceneNames);
		OS.FirstSceneName = Prefix + Postfix;
		OS.SceneName = Postfix;
	}

	private void OnDestroy() {
		MenuAgregator.SideAndSexEvent -= new MenuAgregator.SideAndSexDelegate(SetSceneNames);
	}

	private void SetSceneNames(string Side, string Sex) {
		OS.FirstSceneName = Prefix + Postfix;
		OS.SceneName = Postfix;
	}
}
