/*
 * Enemy-side card click: pays from the enemy mana, then turns on auto-reload or spawns a
 * character. The card is not removed.
 */
using UnityEngine;

public class ClickGenerateEnemy : MonoBehaviour {

	public CharacteristicCard GC;//Класс карты

    public void OnClick() {
        if(GC.GetPrice() <= ManaCostEnemy.instance.GetMana()) {
            ManaCostEnemy.instance.RemoveMana(GC.GetPrice());
            if(!GC.GC.AutoReload) {
                GC.GC.AutoReload = true;
            }
            else {
                GC.GC.CreateCharacter();
            }
        }
    }
}
