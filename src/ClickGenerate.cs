/*
 * Buys a card on click when mana covers its price: removes the card, selects its character and
 * pays. The first purchase then turns on auto-reload, and later ones spawn a character at once.
 */
using UnityEngine;

public class ClickGenerate : MonoBehaviour {

	public CharacteristicCard GC;//Класс карты

	public int CharacterNumber;

	void OnClick() {
		if(GC.GetPrice() <= ManaCost.instance.GetMana()) {
			CreateObjectClass.instance.Remove(transform.gameObject);
            SelectorClass.OnSelectEnemy(CharacterNumber);
			ManaCost.instance.RemoveMana(GC.GetPrice());
			if(!GC.GC.AutoReload) {
				GC.GC.AutoReload = true;
			}
			else {
				GC.GC.CreateCharacter();
			}
		}
	}
}
