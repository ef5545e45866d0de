/*
 * Holds one spell's stats. It reads the base values at Awake from the SpellParser dictionaries
 * under SL.GetName() and scales them by Power.coefficient for the level stored in GameStats.
 * UpgradeEvent with the same name raises that level by one, deducts the card cost, recomputes the
 * stats and calls MenuAgregator.labelupgrade(this). CardsEvent recomputes and makes the same call,
 * and a click only makes that call. The GetX(int) methods apply the same scaling to any level, so
 * a level can be previewed without changing stored state.
 */
using UnityEngine;

public class MagicInformation : MonoBehaviour
{


    int Level = 1;
    float Range;
    float BaseDPS;
    float BaseHPS;
    float BaseDOT;
    float BaseHOT;
    float BaseHP;
    /// <summary>
    /// Card cost for leaving the current level, a Phibonachi number set by UpdateStats; it holds 2
    /// only before Init runs.
    /// </summary>
    int Cards = 2;

    float DPS;
    float HPS;
    float CurrentCards;
    float DOT;
    float HOT;
    float HP;

    float Mana = 1;

    public SpellLevel SL;

    /// <summary>
    /// Awake runs Init before any Start in the scene, so the stats exist before other components
    /// read them.
    /// </summary>
    void Awake()
    {
        Init();
    }

    void Start()
    {
        MenuAgregator.UpgradeEvent += Upgrade;
        MenuAgregator.CardsEvent += Review;
    }
    void OnDestroy()
    {
        MenuAgregator.UpgradeEvent -= Upgrade;
        MenuAgregator.CardsEvent -= Review;
    }

    /// <summary>
    /// Every SpellParser dictionary must already contain SL.GetName(), or the lookup throws.
    /// </summary>
    void Init()
    {

        BaseDPS = SpellParser.Damage[SL.GetName()];
        BaseHPS = SpellParser.Heal[SL.GetName()];
        BaseDOT = SpellParser.PeriodicDamage[SL.GetName()];
        BaseHOT = SpellParser.PeriodicHeal[SL.GetName()];
        BaseHP = SpellParser.HP[SL.GetName()];
        Mana = SpellParser.Mana[SL.GetName()];
        Range = SpellParser.Range[SL.GetName()];
        UpdateStats();
        // Sets the FirstTimeSpells flag one second after init.
        Invoke("delay", 1);
    }
    void delay()
    {
        PlayerPrefs.SetInt("FirstTimeSpells", 1);
    }
    void Upgrade(string name)
    {
        if(name == SL.GetName())
        {
            GameStats.SetSpell_Level(SL.GetName(), GameStats.GetSpell_Level(SL.GetName()) + 1);
            // Cards still holds the cost for the level before the increment, because UpdateStats runs
            // after the deduction.
            GameStats.SetSpell_Card(SL.GetName(), GameStats.GetSpell_Card(SL.GetName()) - Cards);
            UpdateStats();

            MenuAgregator.labelupgrade(this);
        }
    }
    void UpdateStats()
    {
        // The stored level indexes both Phibonachi.Numbers and Power.coefficient, so it must stay
        // inside both arrays.
        Cards = Phibonachi.Numbers[GameStats.GetSpell_Level(SL.GetName())];
        // Scales relative to level 0: if coefficient[level] is three times coefficient[0], DPS is
        // three times BaseDPS, and at level 0 it equals BaseDPS.
        DPS = BaseDPS * Power.coefficient[GameStats.GetSpell_Level(SL.GetName())] / Power.coefficient[0];
        HPS = BaseHPS * Power.coefficient[GameStats.GetSpell_Level(SL.GetName())] / Power.coefficient[0];
        DOT = BaseDOT * Power.coefficient[GameStats.GetSpell_Level(SL.GetName())] / Power.coefficient[0];
        HOT = BaseHOT * Power.coefficient[GameStats.GetSpell_Level(SL.GetName())] / Power.coefficient[0];
        HP = BaseHP * Power.coefficient[GameStats.GetSpell_Level(SL.GetName())] / Power.coefficient[0];

    }
    void Review(string name)
    {
        if(name == SL.GetName())
        {
            UpdateStats();
            MenuAgregator.labelupgrade(this);
        }
    }

    /// <summary>
    /// NGUI sends OnClick to clicked objects that have a collider; this handler logs the choice and
    /// broadcasts without changing any stats.
    /// </summary>
    void OnClick()
    {
        Analytics.Spell("SelectSpellForUpgrade", SL.GetName());
        MenuAgregator.labelupgrade(this);
    }
    public string GetName()
    {
        return SL.GetName();
    }

    public int GetLevel()
    {
        return GameStats.GetSpell_Level(SL.GetName());
    }
    public float GetDPS(int _Level)
    {
        return     BaseDPS * Power.coefficient[_Level] / Power.coefficient[0];
    }
    public float GetHPS(int _Level)
    {
        return BaseHPS * Power.coefficient[_Level] / Power.coefficient[0];
    }
    public float GetDOT(int _Level)
    {
        return BaseDOT * Power.coefficient[_Level] / Power.coefficient[0];
    }
    public float GetHOT(int _Level)
    {
        return BaseHOT * Power.coefficient[_Level] / Power.coefficient[0];
    }
    public float GetHP(int _Level)
    {
        return BaseHP * Power.coefficient[_Level] / Power.coefficient[0];
    }
    public float GetRadius()
    {
        return Range;
    }
    public int GetCards()
    {
        return Cards;
    }
    /// <summary>
    /// Reads GameStats live, whereas GetCards returns the value cached by the last UpdateStats.
    /// </summary>
    public float GetCurrentCards()
    {
        return GameStats.GetSpell_Card(SL.GetName());
    }
    public float GetMana()
    {
        return Mana;
    }
}
