/*
 * Reveals the spell cards a chest gives, one after another. Start fills a list from
 * PossibleMagic.Magic and mixes it with random swaps. AddCard starts a coroutine that picks
 * entries from that mixed order by fixed indices and passes each one to MenuAgregator.MagicVoid
 * with a chest tier, playing a sound after each card. The number of cards depends on the chest
 * type and, for the larger chests, on how many spells exist. The component subscribes to
 * MenuAgregator.ReviewEvent for its lifetime.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class ChestCards : MonoBehaviour {
    /// <summary>
    /// Seconds waited before the first card and between each card and its sound. A six-card chest
    /// takes 3.5 s at 0.5.
    /// </summary>
    public float delay = 0.5f;

    /// <summary>
    /// Mixed once at Start and only read afterwards, so repeated chests draw from the same order.
    /// </summary>
    private List<string> Available_Magic = new List<string>();

    private int MaxCount;

    public static ChestCards instance;

    void Awake() {
        instance = this;
    }

    void Start() {
        Randomise();
        // Paired with the removal in OnDestroy so the static event stops referencing this
        // component once it is destroyed.
        MenuAgregator.ReviewEvent += Review;
    }

    private void OnDestroy() {
        MenuAgregator.ReviewEvent -= Review;
    }

    private void Randomise() {
        for(int i = 0; i < PossibleMagic.Magic.Length; i++) {
            Available_Magic.Add(PossibleMagic.Magic[i]);
        }
        RandomiseDictinary(50);
    }

    /// <summary>
    /// Swaps two random positions randomQuality times; the int overload of Random.Range excludes
    /// its upper bound. The positions may match, which leaves the list unchanged for that pass, and
    /// an empty list throws on the first swap.
    /// </summary>
    private void RandomiseDictinary(int randomQuality) {
        string Temp = string.Empty;
        for(int i = 0; i < randomQuality; i++) {
            int Random1 = Random.Range(0, Available_Magic.Count);
            int Random2 = Random.Range(0, Available_Magic.Count);

            Temp = Available_Magic[Random1];
            Available_Magic[Random1] = Available_Magic[Random2];
            Available_Magic[Random2] = Temp;
        }
    }

	/// <summary>
	/// Returns at once, and the cards follow over the next seconds. Several calls run side by side
	/// and all read the same order.
	/// </summary>
	public void AddCard(ChestType Chest_Type) {
		StartCoroutine(Delay(Chest_Type));
	}

    private void Review() {


    }

    /// <summary>
    /// Each card is followed by one delay and then the card sound, sounds[6].
    /// </summary>
    IEnumerator Delay(ChestType Chest_Type) {
		yield return new WaitForSeconds(delay);
        // A small wood chest shows the first spell in the order at tier 0.
        if(Chest_Type == ChestType.SmallWoodChest) {
            Generate(0, 0, 0);
			yield return new WaitForSeconds(delay);
			SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
        }
		else if(Chest_Type == ChestType.SmallGoldChest) {
			// A small gold chest shows indices 1 then 0 at tier 1, so it needs at least two
			// spells.
			Generate(1, 1, 1);
			yield return new WaitForSeconds(delay);
			SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
            Generate(1, 0, 0);
			yield return new WaitForSeconds(delay);
			SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
        }
		else if(Chest_Type == ChestType.AvarageGoldChest) {
            // With three or more spells it shows indices 2, 1 and 0. Otherwise it shows only 1 and
            // 0, which still needs two spells.
            if(Available_Magic.Count > 2) {
                Generate(2, 2, 2);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
                Generate(2, 1, 1);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
                Generate(2, 0, 1);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
            }
            else {
                Generate(2, 1, 2);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
                Generate(2, 0, 1);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
			}
		}
		else if(Chest_Type == ChestType.LargeGoldChest) {
            // Six or more spells give six cards, indices 5 down to 0. Each count from five down to
            // two gives one card per spell, and fewer than two show nothing.
            if(Available_Magic.Count > 5) {
                Generate(3, 5, 3);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
                Generate(3, 4, 2);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
                Generate(3, 3, 2);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
                Generate(3, 2, 1);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
                Generate(3, 1, 1);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
                Generate(3, 0, 1);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
            }
            else if(Available_Magic.Count == 5) {
                Generate(3, 4, 3);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
                Generate(3, 3, 2);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
                Generate(3, 2, 2);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
                Generate(3, 1, 1);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
                Generate(3, 0, 1);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
            }
            else if(Available_Magic.Count == 4) {
                Generate(3, 3, 3);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
                Generate(3, 2, 2);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
                Generate(3, 1, 2);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
                Generate(3, 0, 1);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
            }
            else if(Available_Magic.Count == 3) {
                Generate(3, 2, 3);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
                Generate(3, 1, 2);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
                Generate(3, 0, 2);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
            }
            else if(Available_Magic.Count == 2) {
                Generate(3, 1, 3);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
                Generate(3, 0, 2);
				yield return new WaitForSeconds(delay);
				SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[6]);
            }
        }
    }

    /// <summary>
    /// chestType is cast straight to ChestType, so its number selects the enum member passed along
    /// with the spell name.
    /// </summary>
    public void Generate(int chestType, int magicIndex, int set) {
        MenuAgregator.MagicVoid(Available_Magic[magicIndex], (ChestType)chestType);
    }

}
