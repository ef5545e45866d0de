/*
 * Writes one spell's collected cards and its cost into a UILabel as "cards/cost", for example
 * "3/5". It does this at Start, on LabelUpgradeEvent for the same MagicInformation and on
 * CardsEvent for the same spell name.
 */
using UnityEngine;

public class CardsInformation : MonoBehaviour
{
    public MagicInformation MI;


    void Start()
    {
        CardInformation(MI);

        MenuAgregator.LabelUpgradeEvent += CardInformation;
        MenuAgregator.CardsEvent += ReviewCardInformation;
    }

    void OnDestroy()
    {
        MenuAgregator.LabelUpgradeEvent -= CardInformation;
        MenuAgregator.CardsEvent -= ReviewCardInformation;
    }

    void ReviewCardInformation(string Name)
    {
        if (MI.GetName() == Name)
        {
            gameObject.GetComponent<UILabel>().text = GameStats.GetSpell_Card(MI.GetName()) + "/" + Phibonachi.Numbers[GameStats.GetSpell_Level(MI.GetName())];
        }
    }

    void CardInformation(MagicInformation Mi)
    {
        if(Mi == MI)
        {
            gameObject.GetComponent<UILabel>().text = GameStats.GetSpell_Card(MI.GetName()) + "/" + Phibonachi.Numbers[GameStats.GetSpell_Level(MI.GetName())];
        }
    }
}
