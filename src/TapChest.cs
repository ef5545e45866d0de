/*
 * On click, adds a card of the configured chest type through ChestCards, runs the particle
 * effect's Upgrade, and plays the sixth entry of the sound list.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TapChest : MonoBehaviour {
	public ChestType Chest;
	public Particlechesteffect PCE;
	public Collider Coll;
	
	void OnClick(){
		ChestCards.instance.AddCard (Chest);
		PCE.Upgrade ();
		                          
		SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[5]);
	}
	
	
}
