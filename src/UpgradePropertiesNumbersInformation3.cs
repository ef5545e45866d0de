/*
 * Responds to each LabelUpgradeEvent by hiding its widget. Below level 50, every branch (health,
 * radius or neither) clears the label text and sets alpha to 0; at level 50 it only sets alpha to
 * 0.
 */
using UnityEngine;

public class UpgradePropertiesNumbersInformation3 : MonoBehaviour {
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
        // Every path below overwrites this alpha with 0 before the handler returns.
        gameObject.GetComponent<UIWidget>().alpha = 1;
        if (Sign.GetLevel() != 50)
        {
            if (Sign.GetHP(Sign.GetLevel()) > 0)
            {
                gameObject.GetComponent<UILabel>().text = string.Empty;
                gameObject.GetComponent<UIWidget>().alpha = 0;
            }
            else if (Sign.GetRadius() > 0)
            {
                gameObject.GetComponent<UILabel>().text = string.Empty;
                gameObject.GetComponent<UIWidget>().alpha = 0;
            }
            else
            {
                gameObject.GetComponent<UILabel>().text = string.Empty;
                gameObject.GetComponent<UIWidget>().alpha = 0;
            }
        }
        else
        {
            gameObject.GetComponent<UIWidget>().alpha = 0;
        }
    }
        
}
