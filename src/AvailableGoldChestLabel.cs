/*
 * Colours a UILabel by whether the gold or silver balance covers at least one chest, refreshing
 * whenever GameStats raises RewiewEvent.
 */
using UnityEngine;

public class AvailableGoldChestLabel : MonoBehaviour {
	public int ChestNumber;
	public ChestCost coins;
	public Color[] color=new Color[2];
	public bool Silver=false;
	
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
	{	if(!Silver)
			ChestNumber=Mathf.FloorToInt(GameStats.GetGold()/coins.Price);
	else
			ChestNumber=Mathf.FloorToInt(GameStats.GetSilver()/coins.Price);
		// Floor division decides the colour: 750 gold at price 300 gives 2, so color[0]; 250 gives
		// 0, so color[1].
		if (ChestNumber != 0)
			gameObject.GetComponent<UILabel>().color=color[0];
		else gameObject.GetComponent<UILabel>().color=color[1];
	
	}

}
