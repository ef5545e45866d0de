/*
 * Turns the linked ChangeMove on when any child of Grid has an AchieveObject marked Active, and
 * off otherwise, at Start and on every CallAchieveEvent.
 */
using UnityEngine;

public class NewUgradeAchieve : MonoBehaviour {
	public GameObject Grid;
	public ChangeMove CM;
	private bool active;
	

	void Start () {
		Call ();
		MenuAgregator.CallAchieveEvent += Call;
	}

	void OnDestroy ()
	{
		MenuAgregator.CallAchieveEvent -= Call;
	}

	void Call () {
		active = false;
		for (int i = 0; i < Grid.transform.childCount; i++)
		{
			if (Grid.transform.GetChild (i).gameObject.GetComponent<AchieveObject> ().Active)
			{
				active = true;
			}
		}
		if (active)
		{
			CM.Activate ();
		}
		else
		{
			CM.DisActivate ();
		}
	}
}
