/*
 * Shows a spell card won from a chest and adds the cards to the saved count. Set, subscribed to
 * MenuAgregator.MagicEvent from Start until the object is destroyed, rolls the card count for the
 * chest type and passes it to ShowCard. ShowCard fills the icon, name, level and star displays,
 * saves the new total and starts Filling. Filling animates the bar from the old total to the new
 * one, measured against the level's entry in Phibonachi.Numbers.
 */
using UnityEngine;
using System.Collections;

public class NewCardInformation : MonoBehaviour
{
    public UISprite Icon;
    public UILabel NameLabel;
    public UILabel LevelLabel;
    public UILabel CardsCountLabel;
    public UILabel BonusCountLabel;
    public GameObject Filler;
    public GameObject Stars;
    public UI2DSprite Fill;
    public UILabel FillLabel;
    /// <summary>
    /// Filled in Start from the Stars children in order; star i shows star_2 once the spell level
    /// reaches 10*(i+1).
    /// </summary>
    private UISprite[] Star = new UISprite[5];
    private float newcard;
    private float addcard;

    public Sprite OrangeSprite;
    public Sprite[] GreenSprite;
    private float fillRatio;
    void Start()
    {
        for (int i = 0; i < Stars.transform.childCount; i++)
        {
            Star[i] = Stars.transform.GetChild(i).gameObject.GetComponent<UISprite>();
        }
        MenuAgregator.MagicEvent += Set;
    }
    void OnDestroy()
    {
        MenuAgregator.MagicEvent -= Set;
    }
    void ShowCard(string Name, int countcards,int Bonus)
    {
        Icon.spriteName = PossibleMagic.Icon[Name];
        NameLabel.text = PossibleMagic.Name[Name];

        LevelLabel.text = GameStats.GetSpell_Level(Name).ToString();
        // The cards added are the sum of both arguments. They are saved before the animation
        // starts, so Filling recovers the old total by subtracting them.
        addcard = countcards+Bonus;
        CardsCountLabel.text = "x" + countcards;
        if(Bonus>0)
        BonusCountLabel.text = "+"+Bonus+" "+Words.GetWords("Bonus");
        else
        BonusCountLabel.text ="";
        GameStats.SetSpell_Card(Name, GameStats.GetSpell_Card(Name) + addcard);
        // Stopping coroutines and tweens and resetting Filler's scale lets a new card restart the
        // animation from a known state.
        StopAllCoroutines();
        LeanTween.cancel(Filler);
        Filler.transform.localScale = Vector3.one;
        StartCoroutine(Filling(Name, addcard));

        for (int i = 0; i < Star.Length; i++)
        {
            if (i > Mathf.FloorToInt(GameStats.GetSpell_Level(Name) / 10) - 1)
                Star[i].spriteName = "star_1";
            else
                Star[i].spriteName = "star_2";
        }
    }
    IEnumerator Filling(string Name, float add)
    {
        // The saved total already includes add, so subtracting it gives the count before this
        // chest. For example, 12 saved with add 4 starts the bar at 8.
        fillRatio=(GameStats.GetSpell_Card(Name) - add) / Phibonachi.Numbers[GameStats.GetSpell_Level(Name)];
        Fill.fillAmount = fillRatio;
        FillLabel.text = (GameStats.GetSpell_Card(Name) - add) + "/" + Phibonachi.Numbers[GameStats.GetSpell_Level(Name)];
        yield return new WaitForSeconds(0.5f);
        // After the half-second pause, both branches take about one second. Above 10 cards the bar
        // steps once per card every 1/add seconds; otherwise each card eases in over five waits of
        // 1/(5*add) seconds, so add 4 waits 0.05 s per sub-step. With add 0 neither loop runs, and
        // the bar colour follows the starting ratio.
        if (add > 10)
        {
            for (int i = 1; i <= add; i++)
            {
                fillRatio = (GameStats.GetSpell_Card(Name) - (add - i)) / Phibonachi.Numbers[GameStats.GetSpell_Level(Name)];
                Fill.fillAmount = fillRatio;

                LeanTween.scale(Filler, Vector3.one * 1.1f, 0.1f);
                LeanTween.scale(Filler, Vector3.one, 0.1f).setDelay(0.1f);
                FillLabel.text = (GameStats.GetSpell_Card(Name) - (add - i)) + "/" + Phibonachi.Numbers[GameStats.GetSpell_Level(Name)];
                yield return new WaitForSeconds(1 / add);
            }
        }
        else
        {
            for (int i = 1; i <= add; i++)
            {
                FillLabel.text = (GameStats.GetSpell_Card(Name) - (add - i)) + "/" + Phibonachi.Numbers[GameStats.GetSpell_Level(Name)];
                LeanTween.scale(Filler, Vector3.one * 1.1f, 0.1f);
                LeanTween.scale(Filler, Vector3.one, 0.1f).setDelay(0.1f);
                for (int j = 0; j < 5; j++)
                {
                    // For few cards card i eases in over five sub-steps, from e^-0.8 up to the whole
                    // card, so the last step shows the saved count.
                    fillRatio = (GameStats.GetSpell_Card(Name) - (add - (i - 1 + Mathf.Exp((j + 1) / 5f) / Mathf.Exp(1)))) / Phibonachi.Numbers[GameStats.GetSpell_Level(Name)];
                    Fill.fillAmount = fillRatio;
                    yield return new WaitForSeconds(1 / (5 * add));
                }
            }
        }
        if (fillRatio<1)
        {
            StopCoroutine("GreenChange");
            Fill.sprite2D = OrangeSprite;          
        }
        else
        {
            StartCoroutine(GreenChange());
        }
        
    }
    IEnumerator GreenChange()
    {
        for (int i = 0; i < GreenSprite.Length; i++)
        {
            Fill.sprite2D = GreenSprite[i];
            yield return new WaitForSeconds(0.1f);
        }
        // Loops forever until StopAllCoroutines runs in ShowCard.
        StartCoroutine(GreenChange());
    }

    public void Set(string Name, ChestType CT)
    {
        addcard = 0;
        newcard = 0;
        fillRatio = GameStats.GetSpell_Card(Name) / Phibonachi.Numbers[GameStats.GetSpell_Level(Name)];
        if (fillRatio < 1)
        {
            StopCoroutine("GreenChange");
            Fill.sprite2D = OrangeSprite;
        }
        else
        {
            StartCoroutine(GreenChange());
        }



        // A spell at level 0 is raised to 1 before cards are added, so ShowCard and Filling read
        // level 1.
        if (GameStats.GetSpell_Level(Name) == 0)
        {
            GameStats.SetSpell_Level(Name, 1);
        }
        int CardCount=0;
        int Bonus = 0;
        if (CT == ChestType.SmallChest)
        {
            // Integer Random.Range excludes 100, so the roll is 0..99: 50% give 2 cards, 20% give
            // 3, 15% give 4, 10% give 5 and 5% give 6.
            int roll=Random.Range(0,100);
            if(roll<50)
            {
                CardCount=2;
            }
            else if(roll<70)
            {
                CardCount=3;
            }
            else if(roll<85)
            {
                CardCount=4;
            }
            else if(roll<95)
            {
                CardCount=5;
            }
            else
            {
                CardCount=6;
            }
            Bonus=2;
            // Above player level 6, each extra level adds one to both CardCount and Bonus.
            // ShowCard shows Bonus as the count and the remainder as the bonus. Example: level 9
            // and roll 60 give CardCount 6 and Bonus 5, shown as x5 with a bonus of 1. At level 6
            // or below, a roll of 2 cards shows x2 with an empty bonus label.
            if(GameStats.GetLevel()>6){
                CardCount+=GameStats.GetLevel()-6;
                Bonus+=GameStats.GetLevel()-6;

            }
            ShowCard(Name, Bonus, CardCount - Bonus);
        }
        else if (CT == ChestType.SmallGoldChest)
        {
            // The upper bound is excluded, giving 10..19 cards shown as x10 plus a bonus of 0..9;
            // the larger chests do the same with 150..249 and 1000..1499.
            CardCount = Random.Range(10, 20);
            ShowCard(Name, 10, CardCount - 10);
        }
        else if (CT == ChestType.AvarageGoldChest)
        {
            CardCount = Random.Range(150, 250);
            ShowCard(Name, 150, CardCount - 150);
        }
        else if (CT == ChestType.LargeGoldChest)
        {
            CardCount = Random.Range(1000, 1500);
            ShowCard(Name, 1000, CardCount - 1000);
        }
        else if (CT == ChestType.BonusChest)
        {
            // Rolls the same way as the small chest.
            int roll = Random.Range(0, 100);
            if (roll < 50)
            {
                CardCount = 2;
            }
            else if (roll < 70)
            {
                CardCount = 3;
            }
            else if (roll < 85)
            {
                CardCount = 4;
            }
            else if (roll < 95)
            {
                CardCount = 5;
            }
            else
            {
                CardCount = 6;
            }
            Bonus=2;
            if(GameStats.GetLevel()>6){
                CardCount+=GameStats.GetLevel()-6;
                Bonus+=GameStats.GetLevel()-6;
            }
            ShowCard(Name, Bonus, CardCount - Bonus);
        }
    

     
       
    }

}
