/*
 * On each LabelUpgradeEvent, shows the spell's range when its radius is above zero. With NameMagic
 * set, the label shows the translated "Range" title; otherwise it shows the radius cut to a whole
 * number. A sprite gets the range icon at 60% size, and a spell without a radius hides the widget.
 */
using UnityEngine;

public class UpgradePropertiesInformation3 : MonoBehaviour {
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
        gameObject.GetComponent<UIWidget>().alpha = 1;
        if (Sign.GetRadius() > 0)
        {
            if (gameObject.GetComponent<UILabel>())
            {
                if (NameMagic)
                {
                    gameObject.GetComponent<UILabel>().text = Words.GetWords("Range") + " : ";
                }
                else
                {
                    // The cast truncates, so a radius of 7.8 shows 7.
                    gameObject.GetComponent<UILabel>().text = (int)Sign.GetRadius() + "";
                }
            }
            if (gameObject.GetComponent<UISprite>())
            {
                gameObject.GetComponent<UISprite>().spriteName = "range";
                // Resetting to the sprite's own size first keeps the 60% shrink from compounding
                // across events.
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
            gameObject.GetComponent<UIWidget>().alpha = 0;
        }
    }
        
}
