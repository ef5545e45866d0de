using UnityEngine;
using System.Collections;

/// <summary>
/// The unit cards in hand: a played card leaves for ReturnTime seconds, and a card whose building
/// is gone leaves for good.
/// </summary>
public class CreateObjectClass : MonoBehaviour {
	public static CreateObjectClass instance;
	public float ReturnTime = 5f;

	void Awake() {
		instance = this;
	}

	public void Remove(GameObject card) {
		card.SetActive(false);
		StartCoroutine(Return(card));
	}

	IEnumerator Return(GameObject card) {
		yield return new WaitForSeconds(ReturnTime);
		if (card) {
			card.SetActive(true);
		}
	}

	public void FullRemove(GameObject card) {
		Destroy(card);
	}
}
