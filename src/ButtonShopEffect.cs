/*
 * Blinks this widget. Every 0.8 s it hides the widget, then after 0.4 s shows it again, but only
 * if silver buys at least one chest and the player has just lost or has fewer than two fights.
 * Review recomputes the chest count on each GameStats.RewiewEvent.
 */
using UnityEngine;
using System.Collections;

public class ButtonShopEffect : MonoBehaviour {
    public int ChestNumber;
	// Use this for initialization
	void Start () {
        Review();
        StartCoroutine(Effect());
        GameStats.RewiewEvent += Review;
	}
    void OnDestroy()
    {
        GameStats.RewiewEvent -= Review;
    }

    void Review()
    {
        // For example, 1499 silver gives 2 chests at 500 each.
        ChestNumber = Mathf.FloorToInt(GameStats.GetSilver() / 500);
    }

    private IEnumerator Effect()
    {
        while (true)
        {
            gameObject.GetComponent<UIWidget>().alpha = 0;
            yield return new WaitForSeconds(0.4f);
            if(ChestNumber != 0)
                if (WinLabel.lose || GameStats.GetFight() < 2)
                gameObject.GetComponent<UIWidget>().alpha = 1;
            yield return new WaitForSeconds(0.4f);

        }
    }
}
