using UnityEngine;

/// <summary>
/// Shows a change of life as a number over the character, which rises and goes after LifeTime seconds.
/// </summary>
public class RemoveHPGenerate : MonoBehaviour {
	public static RemoveHPGenerate instance;
	public GameObject Prefab;
	public float LifeTime = 1f;

	void Awake() {
		instance = this;
	}

	public void CreateChangeLife(GameObject target, float value, Color color) {
		GameObject g = NGUITools.AddChild(gameObject, Prefab);
		g.transform.position = target.transform.position + Vector3.up * target.GetComponent<CharacterStats>().YOffSet;
		UILabel label = g.GetComponent<UILabel>();
		label.text = Mathf.RoundToInt(value).ToString();
		label.color = color;
		LeanTween.moveLocalY(g, g.transform.localPosition.y + 2, LifeTime);
		Destroy(g, LifeTime);
	}
}
