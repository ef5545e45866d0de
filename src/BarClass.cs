using UnityEngine;

/// <summary>
/// A health bar of BarPool: it stays over Parent, filled by its health, in its color, and goes back
/// to the pool Delay seconds after Parent dies.
/// </summary>
public class BarClass : MonoBehaviour {
	public bool Free = true;
	public string color;
	public GameObject Parent;
	public UISprite Fill;
	public float Delay = 1f;
	private bool gone;

	void OnEnable() {
		gone = false;
	}

	void Update() {
		if (gone) {
			return;
		}
		CharacterStats cs = Parent ? Parent.GetComponent<CharacterStats>() : null;
		if (cs == null || cs.StateOfCharacter == StateOfCharacter.Death) {
			gone = true;
			BarPool.instance.DisableObject(gameObject, Delay);
			return;
		}
		transform.position = Parent.transform.position + Vector3.up * cs.YOffSet;
		Fill.spriteName = color;
		Fill.fillAmount = cs.GetCurrentHP() / cs.Health;
	}
}
