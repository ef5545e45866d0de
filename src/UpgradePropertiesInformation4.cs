/*
 * On each LabelUpgradeEvent, writes "Health Point : " and the rounded-up health at the current
 * level into a label, or sets the health icon on a sprite. Spells without health hide the widget.
 */
using UnityEngine;

public class UpgradePropertiesInformation4 : MonoBehaviour {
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
        if (Sign.GetHP(Sign.GetLevel()) > 0)
        {
            if (gameObject.GetComponent<UILabel>())
            {
                gameObject.GetComponent<UILabel>().text = Words.GetWords("Health Point")+" : " + Mathf.CeilToInt(Sign.GetHP(Sign.GetLevel()));
            }
            if (gameObject.GetComponent<UISprite>())
            {
                gameObject.GetComponent<UISprite>().spriteName = "health icn";
            }
        }
        else
        {
            gameObject.GetComponent<UIWidget>().alpha = 0;
        }
        // Runs in every case, hidden or not, and without the 60% shrink the other stat widgets
        // use.
        gameObject.GetComponent<UIWidget>().MakePixelPerfect();
    }
        
}
