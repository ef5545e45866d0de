/*
 * Shows the per-second gain the next level would bring, as the difference between rounded-up
 * values. It uses damage per second when that is above zero, and heal per second otherwise. At
 * level 50 the text is cleared.
 */
using UnityEngine;

public class UpgradePropertiesNumbersInformation : MonoBehaviour {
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
        if (Sign.GetLevel() != 50)
        {
            if (Sign.GetDPS(Sign.GetLevel()) > 0)
            {
                // For example, 20.2 now and 22.7 next gives "+2", which is 23 minus 21.
                gameObject.GetComponent<UILabel>().text = "+" + (Mathf.CeilToInt(Sign.GetDPS(Sign.GetLevel() + 1)) - Mathf.CeilToInt(Sign.GetDPS(Sign.GetLevel())));
            }
            else
            {
                gameObject.GetComponent<UILabel>().text = "+" + (Mathf.CeilToInt(Sign.GetHPS(Sign.GetLevel() + 1)) - Mathf.CeilToInt(Sign.GetHPS(Sign.GetLevel())));
            }
        }
        else
        {
            gameObject.GetComponent<UILabel>().text = string.Empty;
        }
    }
}
