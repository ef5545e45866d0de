/*
 * Copies the enemy and friend layer masks for the player's side into BotMagicClass.instance. Any
 * side other than "Light" gets the dark masks, and that instance must exist before Start runs.
 */
using UnityEngine;

public class BotSearcher : MonoBehaviour {
	public LayerMask LayerForLightEnemy;
	public LayerMask LayerForDarkEnemy;
	public LayerMask LayerForLightFriend;
	public LayerMask LayerForDarkFriend;

	// Use this for initialization
	void Start () 
	{
		if (GameStats.GetSide () == "Light")
		{
			BotMagicClass.instance.enemylayer = LayerForLightEnemy;
			BotMagicClass.instance.friendlayer = LayerForLightFriend;
		}
		else
		{
			BotMagicClass.instance.enemylayer = LayerForDarkEnemy;
			BotMagicClass.instance.friendlayer = LayerForDarkFriend;
		}
	}
}
