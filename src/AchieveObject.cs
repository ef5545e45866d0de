/*
 * Data holder for one achievement row: its kind and an Active flag both row scripts write.
 */
using UnityEngine;

public class AchieveObject : MonoBehaviour {

	public Achievements Achive;
	public bool Active;

}
