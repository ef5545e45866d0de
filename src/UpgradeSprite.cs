/*
 * Shows this sprite only when the spell's level is above zero and its current cards reach the
 * number the upgrade needs; any other spell hides it.
 */
using UnityEngine;

public class UpgradeSprite : MonoBehaviour {

	void Start () {
        MenuAgregator.LabelUpgradeEvent += NewLabel;
	}

    void OnDestroy()
    {
        MenuAgregator.LabelUpgradeEvent -= NewLabel;
    }

    private void NewLabel(MagicInformation Mi)
    {
        // Level 0 hides the sprite regardless of cards.
        if (Mi.GetLevel() > 0)
        {
            if (Mi.GetCurrentCards() >= Mi.GetCards())
            {
                if (GameStats.GetGold() >= Gold.coefficient[Mi.GetLevel() - 1] / Gold.coefficient[0])
                {
                    gameObject.GetComponent<UISprite>().alpha = 1;
                }
                else
                {
                    gameObject.GetComponent<UISprite>().alpha = 1;
                }
            }
            else
            {
                gameObject.GetComponent<UISprite>().alpha = 0;
            }
        }
        else
        {
            gameObject.GetComponent<UISprite>().alpha = 0;
        }
    }
        
}
