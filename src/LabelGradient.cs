/*
 * Copies the two colors onto this object's UILabel at start and turns its gradient on.
 */
using UnityEngine;

public class LabelGradient : MonoBehaviour {

	public Color ColorTop = Color.white;
	public Color ColorBottom = new Color(30f/255f,11f/255f,229f/255f);

	void Start () {
		GetComponent<UILabel> ().gradientTop = ColorTop;
		GetComponent<UILabel> ().gradientBottom = ColorBottom;
		GetComponent<UILabel> ().applyGradient = true;
	}
}
