using UnityEngine;

public class UpgradePropertiesNumbersInformation5 : MonoBehaviour {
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
        // Any owned spell below the cap shows "+1" for the next level; level 0 and level 50 hide it.
        if (Sign.GetLevel() > 0 && Sign.GetLevel() != 50)
        {
            gameObject.GetComponent<UILabel>().text = "+1" ;
        }
        else
        {
            gameObject.GetComponent<UIWidget>().alpha = 0;
        }
    }
}
