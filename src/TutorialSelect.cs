using UnityEngine;

/// <summary>
/// A hint of the tutorial: TutorialClass shows one at a time, in order.
/// </summary>
public class TutorialSelect : MonoBehaviour {
}
