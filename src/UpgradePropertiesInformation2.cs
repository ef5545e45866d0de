/*
 * Fills one widget of the upgrade panel with an over-time or health stat whenever MenuAgregator
 * raises LabelUpgradeEvent. The first stat above zero at the current level wins, in the order
 * damage over time, heal over time, health. With NameMagic set, the widget shows that stat's
 * translated title; otherwise it shows the rounded-up value. A UISprite on the same object gets
 * the matching icon.
 */
using UnityEngine;

public class UpgradePropertiesInformation2 : MonoBehaviour {
	public bool NameMagic;
	void Start () {
	    MenuAgregator.LabelUpgradeEvent += NewLabel;
	}

    void OnDestroy()
    {
        MenuAgregator.LabelUpgradeEvent -= NewLabel;
    }

    private void NewLabel(MagicInformation Sign)
    {
        // Reset first, since an earlier event may have hidden this widget.
        gameObject.GetComponent<UIWidget>().alpha = 1;
        // Each stat is read at the current level from the MagicInformation passed with the event.
        if (Sign.GetDOT(Sign.GetLevel()) > 0)
        {
            if (gameObject.GetComponent<UILabel>())
            {
                if (NameMagic)
                {
                    gameObject.GetComponent<UILabel>().text = Words.GetWords("Damage Over Time") + " : ";
                }
                else if (Sign.GetLevel() == 50)
                {
                    // At level 50 only the value is shown, with no next-level gain.
                    gameObject.GetComponent<UILabel>().text = Mathf.CeilToInt(Sign.GetDOT(Sign.GetLevel())) + "" ;
                }
                else if (Sign.GetCurrentCards() >= Sign.GetCards())
                {
                    // When enough cards are held, the gain to the next level follows in NGUI green
                    // color tags; for example, 12.3 now and 15.1 next gives "13[ABFF00] +3[-]".
                    gameObject.GetComponent<UILabel>().text =
                        Mathf.CeilToInt(Sign.GetDOT(Sign.GetLevel())) + "[ABFF00] +" +
                        (Mathf.CeilToInt(Sign.GetDOT(Sign.GetLevel() + 1)) - Mathf.CeilToInt(Sign.GetDOT(Sign.GetLevel()))) + "[-]";
                }
                else
                {
                    // Not enough cards yet, so only the value is shown.
                    gameObject.GetComponent<UILabel>().text = Mathf.CeilToInt(Sign.GetDOT(Sign.GetLevel())) + "";
                }
            }
            if (gameObject.GetComponent<UISprite>())
            {
                gameObject.GetComponent<UISprite>().spriteName = "time_damage";
                // MakePixelPerfect resets the widget to the sprite's own size, so the 60% shrink
                // below starts from that size each time instead of compounding.
                gameObject.GetComponent<UIWidget>().MakePixelPerfect();
                if (!NameMagic)
                {
                    // Value icons are scaled to 60% and truncated; for example, 44 by 30 becomes
                    // 26 by 18.
                    gameObject.GetComponent<UIWidget>().width = (int)(gameObject.GetComponent<UIWidget>().width * 0.6f);
                    gameObject.GetComponent<UIWidget>().height = (int)(gameObject.GetComponent<UIWidget>().height * 0.6f);
                }
            }
              
        }
        else if(Sign.GetHOT(Sign.GetLevel()) > 0)
        {
            // Reached only when damage over time is zero or less; the same layout is used, with
            // heal-over-time text and icon.
            if (gameObject.GetComponent<UILabel>())
            {
                if (NameMagic)
                {
                    gameObject.GetComponent<UILabel>().text = Words.GetWords("Heal Over Time") + " : ";
                }
                else if (Sign.GetLevel() == 50)
                {
                    gameObject.GetComponent<UILabel>().text = Mathf.CeilToInt(Sign.GetHOT(Sign.GetLevel())) + "";
                }
                else if (Sign.GetCurrentCards() >= Sign.GetCards())
                {
                    gameObject.GetComponent<UILabel>().text =
                        Mathf.CeilToInt(Sign.GetHOT(Sign.GetLevel())) + "[ABFF00] +" +
                        (Mathf.CeilToInt(Sign.GetHOT(Sign.GetLevel() + 1)) - Mathf.CeilToInt(Sign.GetHOT(Sign.GetLevel()))) + "[-]";
                }
                else
                {
                    gameObject.GetComponent<UILabel>().text = Mathf.CeilToInt(Sign.GetHOT(Sign.GetLevel())) + "";
                }
            }
            if (gameObject.GetComponent<UISprite>())
            {
                gameObject.GetComponent<UISprite>().spriteName = "time_heal";
                gameObject.GetComponent<UIWidget>().MakePixelPerfect();
                if (!NameMagic)
                {
                    gameObject.GetComponent<UIWidget>().width = (int)(gameObject.GetComponent<UIWidget>().width * 0.6f);
                    gameObject.GetComponent<UIWidget>().height = (int)(gameObject.GetComponent<UIWidget>().height * 0.6f);
                }
            }
                    
        }
        else if(Sign.GetHP(Sign.GetLevel()) > 0)
        {
            // Health is the last choice and is shown only when both over-time stats are zero or
            // less.
            if (gameObject.GetComponent<UILabel>())
            {
                if (NameMagic)
                {
                    gameObject.GetComponent<UILabel>().text = Words.GetWords("Health Point") + " : ";
                }
                else if (Sign.GetLevel() == 50)
                {
                    gameObject.GetComponent<UILabel>().text = Mathf.CeilToInt(Sign.GetHP(Sign.GetLevel())) + "";
                }
                else if (Sign.GetCurrentCards() >= Sign.GetCards())
                {
                    gameObject.GetComponent<UILabel>().text =
                        Mathf.CeilToInt(Sign.GetHP(Sign.GetLevel())) + "[ABFF00] +" +
                        (Mathf.CeilToInt(Sign.GetHP(Sign.GetLevel() + 1)) - Mathf.CeilToInt(Sign.GetHP(Sign.GetLevel()))) + "[-]";
                }
                else
                {
                    gameObject.GetComponent<UILabel>().text = Mathf.CeilToInt(Sign.GetHP(Sign.GetLevel())) + "";
                }
            }
            if (gameObject.GetComponent<UISprite>())
            {
                gameObject.GetComponent<UISprite>().spriteName = "health";
                gameObject.GetComponent<UIWidget>().MakePixelPerfect();
                if (!NameMagic)
                {
                    gameObject.GetComponent<UIWidget>().width = (int)(gameObject.GetComponent<UIWidget>().width * 0.6f);
                    gameObject.GetComponent<UIWidget>().height = (int)(gameObject.GetComponent<UIWidget>().height * 0.6f);
                }
            }      
        }
        else
        {
            // No stat applies, so the whole widget is hidden.
            gameObject.GetComponent<UIWidget>().alpha = 0;
        }
        
    }
}
