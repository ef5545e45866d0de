/*
 * Blinks a UI widget while some spell can be upgraded, silver is below 500 and GetFight() is below
 * 2. Effect hides the widget, waits 0.4 s, lets Review show it again when those conditions hold,
 * then waits 0.4 s more.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class NotAvailableChest : MonoBehaviour {
	public int ChestNumber;
	public int UpgradeCount;

	private Dictionary<string, float> MagicCards = new Dictionary<string, float>();

	private IEnumerator Effect() {
		while (true) {
			gameObject.GetComponent<UIWidget>().alpha = 0;
			yield return new WaitForSeconds(0.4f);
			Review();
			yield return new WaitForSeconds(0.4f);
		}
	}

	void Start () {
		Review();
		StartCoroutine(Effect());
	}

	private void Review() {
        // The dictionary is cleared first because Dictionary.Add throws on a key that is already
        // present.
        MagicCards.Clear();
		UpgradeCount = 0;
		// This counts whole chests of 500 silver; for example, 1200 silver gives 2, and any amount
		// under 500 gives 0.
		ChestNumber = Mathf.FloorToInt(GameStats.GetSilver()/500);
		for (int I=0; I<PossibleMagic.Magic.Length; I++) {
			MagicCards.Add(PossibleMagic.Magic[I],GameStats.GetSpell_Card(PossibleMagic.Magic[I]) - Phibonachi.Numbers[GameStats.GetSpell_Level(PossibleMagic.Magic[I])]);
		}
		for (int I=0; I<PossibleMagic.Magic.Length; I++) {
			if (MagicCards[PossibleMagic.Magic[I]] >=0) {
				UpgradeCount++;
			}
		}
		if (UpgradeCount != 0 && ChestNumber == 0 && GameStats.GetFight() < 2) {
			gameObject.GetComponent<UIWidget>().alpha = 1;
		}
	}
}
