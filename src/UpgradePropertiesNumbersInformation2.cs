/*
 * Shows the next-level gain of the first positive stat among damage over time, heal over time and
 * health, as "+" and the difference of rounded-up values. At level 50, or when none of the three
 * is above zero, the widget is hidden.
 */
using UnityEngine;

public class UpgradePropertiesNumbersInformation2 : MonoBehaviour {
    void Start()
    {
        MenuAgregator.LabelUpgradeEvent += NewLabel;
    }

    void OnDestroy()
    {
        MenuAgregator.LabelUpgradeEvent -= NewLabel;
    }

    private void NewLabel(MagicInformation Sign)
    {
        // Reset first, so a widget hidden for an earlier spell can show again.
        gameObject.GetComponent<UIWidget>().alpha = 1;
        if (Sign.GetLevel() != 50)
        {
            if (Sign.GetDOT(Sign.GetLevel()) > 0)
            {
                // The card count is not checked here, so the gain shows whether or not enough
                // cards are held.
                gameObject.GetComponent<UILabel>().text = "+" + (Mathf.CeilToInt(Sign.GetDOT(Sign.GetLevel() + 1)) - Mathf.CeilToInt(Sign.GetDOT(Sign.GetLevel())));
            }
            else if (Sign.GetHOT(Sign.GetLevel()) > 0)
            {
                gameObject.GetComponent<UILabel>().text = "+" + (Mathf.CeilToInt(Sign.GetHOT(Sign.GetLevel() + 1)) - Mathf.CeilToInt(Sign.GetHOT(Sign.GetLevel())));
            }
            else if (Sign.GetHP(Sign.GetLevel()) > 0)
            {
                gameObject.GetComponent<UILabel>().text = "+" + (Mathf.CeilToInt(Sign.GetHP(Sign.GetLevel() + 1)) - Mathf.CeilToInt(Sign.GetHP(Sign.GetLevel())));
            }
            else
            {
                gameObject.GetComponent<UIWidget>().alpha = 0;
            }
        }
        else
        {
            gameObject.GetComponent<UIWidget>().alpha = 0;
        }
    }
        
}
