/*
 * Shows this object's UISprite (alpha 1) once the spell's collected cards reach the Phibonachi
 * cost for its current level, and hides it (alpha 0) otherwise. It checks at Start, then on
 * LabelUpgradeEvent for the same MagicInformation instance and on CardsEvent for the same spell
 * name. Both handlers are removed in OnDestroy.
 */
using UnityEngine;

public class CardsFillArrowInformation : MonoBehaviour
{
    public MagicInformation MI;

    void Start()
    {
        CardInformation(MI);

        MenuAgregator.LabelUpgradeEvent += CardInformation;
        MenuAgregator.CardsEvent += ReviewCardInformation;
    }

	void OnDestroy ()
    {
        MenuAgregator.LabelUpgradeEvent -= CardInformation;
        MenuAgregator.CardsEvent -= ReviewCardInformation;
    }

    void ReviewCardInformation(string Name)
    {
        if (MI.GetName() == Name)
        {
            // A ratio under 1 means fewer cards than the cost. For example, 3 cards against a cost
            // of 5 hide the sprite, while 5 or more show it.
            if (GameStats.GetSpell_Card(MI.GetName()) / Phibonachi.Numbers[GameStats.GetSpell_Level(MI.GetName())] < 1)
            {
                gameObject.GetComponent<UISprite>().alpha = 0;
            }
            else
            {
                gameObject.GetComponent<UISprite>().alpha = 1;
            }
             
        }
    }

    void CardInformation(MagicInformation Mi)
    {
        if(MI == Mi)
        {
            if (GameStats.GetSpell_Card(MI.GetName()) / Phibonachi.Numbers[GameStats.GetSpell_Level(MI.GetName())] < 1)
            {
                gameObject.GetComponent<UISprite>().alpha = 0;
            }
            else
            {
                gameObject.GetComponent<UISprite>().alpha = 1;
            }
        }
    }


}
