using UnityEngine;

/// <summary>
/// The player's camera rig: it glides to Target, kept at Deviation from it, as BotManagment does for
/// the bot's.
/// </summary>
public class SelfManagment : MonoBehaviour {
	public Transform Target;
	public Vector3 Deviation;

	void Update() {
		if (Target != null) {
			transform.position = Vector3.Lerp(transform.position, new Vector3(Target.position.x, transform.position.y, Target.position.z) + Deviation, Time.deltaTime);
		}
	}
}
