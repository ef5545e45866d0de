/*
 * Fills a UI2DSprite bar with one spell's progress toward its card cost, which is the Phibonachi
 * number at its current level. Under the cost it shows OrangeSprite, and at or past it an endless
 * loop cycles the GreenSprite frames. Both handlers run the same check, at Start, on
 * LabelUpgradeEvent for the same MagicInformation and on CardsEvent for the same name. Each stops
 * all coroutines first, so at most one frame loop runs at a time.
 */
using UnityEngine;
using System.Collections;

public class CardsFillInformation : MonoBehaviour
{
    public MagicInformation MI;
    public Sprite OrangeSprite;
    public Sprite[] GreenSprite;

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
            if (GameStats.GetSpell_Card(MI.GetName()) / Phibonachi.Numbers[GameStats.GetSpell_Level(MI.GetName())] < 1)
            {
                // Stopping the loop first keeps it from replacing the orange sprite on its next
                // frame.
                StopAllCoroutines();
                gameObject.GetComponent<UI2DSprite>().sprite2D = OrangeSprite;
            }
            else
            {
                StopAllCoroutines();
                StartCoroutine(GreenChange());
            }
            // Uses the same cards-to-cost ratio as the test above.
            gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetSpell_Card(MI.GetName()) / Phibonachi.Numbers[GameStats.GetSpell_Level(MI.GetName())];

        }
    }

    void CardInformation(MagicInformation Mi)
    {
        if (MI == Mi)
        {
            if (GameStats.GetSpell_Card(MI.GetName()) / Phibonachi.Numbers[GameStats.GetSpell_Level(MI.GetName())] < 1)
            {
                StopAllCoroutines();
                gameObject.GetComponent<UI2DSprite>().sprite2D = OrangeSprite;
            }
            else
            {
                StopAllCoroutines();
                StartCoroutine(GreenChange());
            }
            gameObject.GetComponent<UI2DSprite>().fillAmount = GameStats.GetSpell_Card(MI.GetName()) / Phibonachi.Numbers[GameStats.GetSpell_Level(MI.GetName())];
        }
    }

    /// <summary>
    /// Shows each frame for 0.1 s and then starts a fresh copy of itself, so it keeps looping until
    /// StopAllCoroutines runs or the object is disabled.
    /// </summary>
    IEnumerator GreenChange()
    {
        for (int i = 0; i < GreenSprite.Length; i++)
        {
            gameObject.GetComponent<UI2DSprite>().sprite2D = GreenSprite[i];
            yield return new WaitForSeconds(0.1f);
        }
        StartCoroutine(GreenChange());
    }
}
