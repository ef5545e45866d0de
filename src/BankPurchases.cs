/*
 * Reorders two purchase items by swapping their local positions according to the saved Paid flag,
 * applied on start and again after each purchaseAdsComplete event.
 */
using UnityEngine;

public class BankPurchases : MonoBehaviour {
	public Transform[] Purchases=new Transform[2];
	public Vector3[] Vec=new Vector3[2];

	void Start()
	{
		SEVENT ();
		Purchaser.purchaseAdsComplete += SEVENT;
	}
	void OnDestroy()
	{
		Purchaser.purchaseAdsComplete -= SEVENT;
	}

	void SEVENT ()
	{
		// Only the value 1 counts as paid; a missing key reads as 0.
		if (PlayerPrefs.GetInt ("Paid", 0) == 1)
		{
			Purchases[0].localPosition=Vec[0];
			Purchases[1].localPosition=Vec[1];
		}
		else
		{
			Purchases[0].localPosition=Vec[1];
			Purchases[1].localPosition=Vec[0];
		}
	}
}
