/*
 * Holds a unit's or spell's base stats as inspector fields and overwrites them at Start from
 * parsed tables keyed by Name. Magic types read SpellParser and scale by a level coefficient. All
 * other types read UnitParser and scale by a factor from the player's rating. Subclasses that need
 * these values at start must call this Start first.
 */
using UnityEngine;

public class CharacteristicClass : MonoBehaviour {

	public string Name = string.Empty;//Наименованиее юнита

    public float Health = 10;//Здоровье юнита
    public float Damage = 3;//Урон юнита
    public float PeriodicDamage = 0f;//Урон юнита
    public float Heal = 0f;//Исцеление юнита
    public float PeriodicHeal = 0f;//Исцеление юнита


    public float PeriodForAction = 1;//Время спавна пули
    public float TimeForAction = 1;//Время спавна пули
    public float RadiusAOE = 1;

    public float ReloadAttack = 3;//Время перезарядки юнита

    public float Speed = 1.2f;//Скорость юнита
    public float SlowSpeed = 0.1f;

    public float RadiusAttack = 3;//Радиус атаки юнита
    public float DegreeOfDanger = 1;//Насколько опасен юнит

    public float ScaleFactor = 1;//Масштаб юнита
    public float YOffSet = 8;//Смещение UI информации о юните

    public float CoefOfNearest = 1;//Коэффициент для нахождения ближайшей цели

    public StateOfCharacter StateOfCharacter;
    public TypeOfMaking TypeOfMaking;
    public TypeOfCharacter TypeOfCharacter;
    public TypeOfBuilding TypeOfBuilding;
    public TypeOfHero TypeOfHero;
    public TypeOfPlayer TypeOfPlayer;
    public TypeOfSummon TypeOfSummon;


    /// <summary>
    /// Speed multiplier exposed through GetCoefSpeed; CharacterStats lowers it with speed debuffs.
    /// </summary>
    protected float CoefSpeed = 1;
    protected float SpeedAttackTime;

    public bool Tutorial = false;

    public float GetCoefSpeed() {
        return CoefSpeed;
    }

	protected virtual void Start () {
        // The spell level comes from GameStats for the player, and otherwise from TopPlayersStats
        // for the enemy chosen by TableRatingInformation.NumberOfEnemy.
        if(TypeOfCharacter == TypeOfCharacter.Magic) {
            if(TypeOfPlayer == TypeOfPlayer.Player) {
                MagicResult(GameStats.GetSpell_Level(Name));
            }
            else {
				MagicResult(TopPlayersStats.GetSpell_Level(TableRatingInformation.NumberOfEnemy, Name));
            }
        }
        else {
            if(TypeOfPlayer == TypeOfPlayer.Player) {
                NotMagicResult(GameStats.GetLevel());
            }
            else {
                NotMagicResult(GameStats.GetLevel());
            }
        }
	}

    /// <summary>
    /// Name must be present in every SpellParser table read below.
    /// </summary>
    public void MagicResult(int Level) {
        Damage = SpellParser.Damage[Name];
        Heal = SpellParser.Heal[Name];
        PeriodicDamage = SpellParser.PeriodicDamage[Name];
        PeriodicHeal = SpellParser.PeriodicHeal[Name];
        Health = SpellParser.HP[Name];

        // Scaling is relative to level 0: with coefficient[0] 1 and coefficient[Level] 1.5, Health
        // 20 becomes 30. Level 0 leaves the values unchanged, and only these five stats scale.
        Health = (Health * Power.coefficient[Level]) / Power.coefficient[0];

        Damage = (Damage * Power.coefficient[Level]) / Power.coefficient[0];
        PeriodicDamage = (PeriodicDamage * Power.coefficient[Level]) / Power.coefficient[0];
        PeriodicHeal = (PeriodicHeal * Power.coefficient[Level]) / Power.coefficient[0];
        Heal = (Heal * Power.coefficient[Level]) / Power.coefficient[0];
    }

    public void NotMagicResult(int Level) {
        if(TypeOfCharacter == TypeOfCharacter.Unit || TypeOfCharacter == TypeOfCharacter.Building) {
            Damage = UnitParser.Damage[Name];
            Heal = UnitParser.Heal[Name];
            PeriodicDamage = UnitParser.PeriodicDamage[Name];
            PeriodicHeal = UnitParser.PeriodicHeal[Name];
            Health = UnitParser.HP[Name];

            ReloadAttack = UnitParser.ReloadAttack[Name];
        }
        
        // Every non-magic type reads these tables, so Name must exist in each UnitParser table.
        Damage = UnitParser.Damage[Name];
        Heal = UnitParser.Heal[Name];
        PeriodicDamage = UnitParser.PeriodicDamage[Name];
        PeriodicHeal = UnitParser.PeriodicHeal[Name];
        Health = UnitParser.HP[Name];
        
        ReloadAttack = UnitParser.ReloadAttack[Name];

        // The factor depends only on the rating from GameStats, for player and bot units alike: a
        // factor of 1.2 turns Damage 3 into 3.6. ReloadAttack is not scaled.
        Health = (Health * Power.change(GameStats.GetRating()));

        Damage = (Damage * Power.change(GameStats.GetRating()));
        PeriodicDamage = (PeriodicDamage * Power.change(GameStats.GetRating()));
        PeriodicHeal = (PeriodicHeal * Power.change(GameStats.GetRating()));
        Heal = (Heal * Power.change(GameStats.GetRating()));
    }
}
