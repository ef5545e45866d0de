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
        gameObject.GetComponent<UIWidget>().alpha = 1;
        if (Sign.GetLevel() != 50)
        {
            if (Sign.GetHP(Sign.GetLevel()) > 0)
            {
                // This rounds up the difference instead of subtracting rounded values. From 12.1
                // to 13.9 it gives +2 here but +1 in the other health labels.
                gameObject.GetComponent<UILabel>().text = "+" + (Mathf.CeilToInt(Sign.GetHP(Sign.GetLevel() + 1) - (Sign.GetHP(Sign.GetLevel()))));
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
