using UnityEngine;

/// <summary>The player's camera rig, whose offset (Deviation) CameraSide sets by side.</summary>
public class SelfManagment : MonoBehaviour {
	public Vector3 Deviation;
}
