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
        // Any owned spell shows "+1" for the next level; level 0 hides it. There is no level 50
        // check here.
        if (Sign.GetLevel() > 0)
        {
            gameObject.GetComponent<UILabel>().text = "+1" ;
        }
        else
        {
            gameObject.GetComponent<UIWidget>().alpha = 0;
        }
    }
}
