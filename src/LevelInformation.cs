/*
 * Writes the level of MI's spell into a UILabel, and hides the parent UIWidget (alpha 0) while
 * that level is 0 or less. It refreshes at Start and on LabelUpgradeEvent for the same
 * MagicInformation instance.
 */
using UnityEngine;

public class LevelInformation : MonoBehaviour
{
    public MagicInformation MI;


    void Start()
    {
        Information(MI);

        MenuAgregator.LabelUpgradeEvent += Information;
    }
    void OnDestroy()
    {
        MenuAgregator.LabelUpgradeEvent -= Information;
    }
    void Information(MagicInformation Mi)
    {
        if(Mi == MI)
        {
            if (GameStats.GetSpell_Level(Mi.GetName()) > 0) gameObject.transform.parent.gameObject.GetComponent<UIWidget>().alpha = 1;
            else gameObject.transform.parent.gameObject.GetComponent<UIWidget>().alpha = 0;
            gameObject.GetComponent<UILabel>().text = GameStats.GetSpell_Level(Mi.GetName()).ToString();

        }
    }
}
