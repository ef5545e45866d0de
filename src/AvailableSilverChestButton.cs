/*
 * Swaps the button sprite by whether the silver balance covers a chest at a fixed price of 500,
 * refreshed on each RewiewEvent.
 */
using UnityEngine;

public class AvailableSilverChestButton : MonoBehaviour {
	public int ChestNumber;
	public Sprite[] Button;

	void Start()
	{
		Review ();
		GameStats.RewiewEvent+=Review;
	}
	void OnDestroy()
	{
		GameStats.RewiewEvent-=Review;
	}
	
	void Review()
	{
		// 1200 silver gives 2 and picks Button[0]; 499 gives 0 and picks Button[1].
		ChestNumber=Mathf.FloorToInt(GameStats.GetSilver()/500f);
		if (ChestNumber != 0)
			gameObject.GetComponent<UI2DSprite>().sprite2D=Button[0];
		else gameObject.GetComponent<UI2DSprite>().sprite2D=Button[1];
		
	}
}
