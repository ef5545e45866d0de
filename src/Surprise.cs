using UnityEngine;

/// <summary>
/// Names the spell that a row of the stats panel is about.
/// </summary>
public class Surprise : MonoBehaviour {
	public string Name;
}
