using UnityEngine;

/// <summary>
/// Leads the first fight: shows Steps[Number] and hides the others; Step moves on to the next, and
/// the bot builds along (OnTutorialBot). A SelectTutorialScaleClass hint grows from FROM to TO over
/// its time when shown.
/// </summary>
public class TutorialClass : MonoBehaviour {
	public static TutorialClass instance;
	public TutorialSelect[] Steps;
	public int Number;

	void Awake() {
		instance = this;
	}

	void Start() {
		Show();
	}

	public void Step() {
		Number++;
		Show();
		EventAgregator.TutorialBot(Number);
	}

	void Show() {
		for (int i = 0; i < Steps.Length; i++) {
			Steps[i].gameObject.SetActive(i == Number);
		}
		if (Number < Steps.Length && Steps[Number] is SelectTutorialScaleClass) {
			SelectTutorialScaleClass scale = (SelectTutorialScaleClass)Steps[Number];
			scale.transform.localScale = scale.FROM;
			LeanTween.scale(scale.gameObject, scale.TO, scale.time);
		}
	}
}
