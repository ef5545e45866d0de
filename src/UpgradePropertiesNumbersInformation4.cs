/*
 * Shows the health gain to the next level as "+" and a number when the spell has health and is
 * below level 50; otherwise the widget is hidden.
 */
using UnityEngine;

public class UpgradePropertiesNumbersInformation4 : MonoBehaviour {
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
        // Reset first, so the label can reappear after a spell that hid it.
        gameObject.GetComponent<UIWidget>().alpha = 1;
        if (Sign.GetLevel() != 50)
        {
            // For example, health 100.4 now and 110 next gives +9.
            if (Sign.GetHP(Sign.GetLevel()) > 0)
            {
                // The gain between the rounded-up values, as the other health labels show it.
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
