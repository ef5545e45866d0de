/*
 * Tracks a character's live hit points on top of the base stats and applies timed effects every
 * frame. Start copies Health into CurrentHP only after base.Start has loaded and scaled Health, so
 * that call must come first. When damage takes hit points to zero, the kill or
 * building-destruction counter for enemy bots is advanced toward achievements and the character is
 * marked dead. Update ticks the heal-over-time list, then the damage-over-time list, then the
 * speed debuffs, which multiply CoefSpeed and reset it to 1 once none remain.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CharacterStats : CharacteristicClass {

    /// <summary>
    /// Starts at the scaled Health. The heal paths cap it at Health, and only the damage paths
    /// check for zero.
    /// </summary>
    private float CurrentHP;
    private List<BuffClass> Buffs = new List<BuffClass>();
    private List<DeBuffClass> DeBuffs = new List<DeBuffClass>();
    private List<DeBuffSpeedClass> DeBuffSpeed = new List<DeBuffSpeedClass>();

    public static int Hero_Count = 0;
    public static int Enemy_Count = 0;
	
	protected override void Start() {
        base.Start();
        CurrentHP = Health;
        StartCoroutine(EffectTime());
	}

    /// <summary>
    /// Subtracts from the passed currentHP, not the stored value, so callers pass the value to
    /// start from: 10 and 3 leave 7. It shows no floating number; CreateRemoveLife does that.
    /// </summary>
    public void SetRemoveCurrentHP(float currentHP, float GetDamage) {
        CurrentHP = currentHP - GetDamage;
        if (CurrentHP <= 0) {
            // Counts on every call that leaves CurrentHP at or below zero, including calls on a
            // character already in the Death state.
            if(TypeOfCharacter != TypeOfCharacter.Building && TypeOfHero == TypeOfHero.Enemy && TypeOfPlayer == TypeOfPlayer.Bot) {
                GameStats.SetAchieveKill(GameStats.GetAchieveKill() + 1);
                // Tiers fire only on exact equality, so the counter must rise by one per kill for
                // each threshold to be hit.
                if(GameStats.GetAchieveKill() == AchieveInformation.KillNEnemiesCount[0]) {
                    MenuAgregator.CallAchievementVoid(AchieveInformation.KillNEnemiesName[0]);
                }
                else if(GameStats.GetAchieveKill() == AchieveInformation.KillNEnemiesCount[1]) {
                    MenuAgregator.CallAchievementVoid(AchieveInformation.KillNEnemiesName[1]);
                }
                else if(GameStats.GetAchieveKill() == AchieveInformation.KillNEnemiesCount[2]) {
                    MenuAgregator.CallAchievementVoid(AchieveInformation.KillNEnemiesName[2]);
                }
            }
            if(TypeOfCharacter == TypeOfCharacter.Building && TypeOfHero == TypeOfHero.Enemy && TypeOfPlayer == TypeOfPlayer.Bot) {
                GameStats.SetAchieveDestroy(GameStats.GetAchieveDestroy() + 1);
                if(GameStats.GetAchieveDestroy() == AchieveInformation.DestroyNBuildingsCount[0]) {
                    MenuAgregator.CallAchievementVoid(AchieveInformation.DestroyNBuildingsName[0]);
                }
                else if(GameStats.GetAchieveDestroy() == AchieveInformation.DestroyNBuildingsCount[1]) {
                    MenuAgregator.CallAchievementVoid(AchieveInformation.DestroyNBuildingsName[1]);
                }
                else if(GameStats.GetAchieveDestroy() == AchieveInformation.DestroyNBuildingsCount[2]) {
                    MenuAgregator.CallAchievementVoid(AchieveInformation.DestroyNBuildingsName[2]);
                }
            }
            Death();
        }
    }

    public void CreateRemoveLife(float GetDamage) {
        RemoveHPGenerate.instance.CreateChangeLife(gameObject, GetDamage, Color.red);
    }

    public void SetAddCurrentHP(float currentHP, float GetHeal) {
        CurrentHP = currentHP + GetHeal;
        // Clamped to Health: healing 5 from 8 with Health 10 gives 10.
        if(CurrentHP >= Health) {
            CurrentHP = Health;
        }
    }

    public void CreateAddLife(float GetHeal) {
        RemoveHPGenerate.instance.CreateChangeLife(gameObject, GetHeal, Color.green);
    }

    public void AddBuff(BuffClass effect) {
        Buffs.Add(effect);
    }

    public void AddDeBuff(DeBuffClass effect) {
        DeBuffs.Add(effect);
    }

    public void AddDeBuffSpeed(DeBuffSpeedClass effect) {
        DeBuffSpeed.Add(effect);
    }

    /// <summary>
    /// Walks backward so that removing entry i does not shift entries not yet visited. An entry
    /// whose timeTick returns false is dropped without applying its heal.
    /// </summary>
    private void Bufftime() {
        for(int i = Buffs.Count - 1; i >= 0; i--) {
            if(Buffs[i].timeTick() == false) {
                Buffs.Remove(Buffs[i]);
                continue;
            }
            
            // Frame time accumulates until it passes GetPerTime, then resets to zero and applies
            // one heal. With per-time 1 the heal lands about once a second, and leftover time past
            // the threshold is dropped.
            Buffs[i].SetPerTimeReload(Buffs[i].GetPerTimeReload() + Time.deltaTime);
            if(Buffs[i].GetPerTimeReload() > Buffs[i].GetPerTime()) {
                Buffs[i].SetPerTimeReload(0f);
                CurrentHP += Buffs[i].GetHealthPerSecond();
                // Only magic effects show a floating number; other effects change hit points
                // silently.
                if(Buffs[i].GetMagic()) {
                    CreateAddLife(Buffs[i].GetHealthPerSecond());
                }
                // Reaching full Health returns early, so the buffs not yet visited skip their
                // timers this frame.
                if(CurrentHP >= Health) {
                    CurrentHP = Health;
                    return;
                }
            }
        }
    }

    private void DeBufftime() {
        for(int i = DeBuffs.Count - 1; i >= 0; i--) {
            if(DeBuffs[i].timeTick() == false) {
                DeBuffs.Remove(DeBuffs[i]);
                continue;
            }
            DeBuffs[i].SetPerTimeReload(DeBuffs[i].GetPerTimeReload() + Time.deltaTime);
            if(DeBuffs[i].GetPerTimeReload() > DeBuffs[i].GetPerTime()) {
                DeBuffs[i].SetPerTimeReload(0f);
                CurrentHP -= DeBuffs[i].GetHealthPerSecond();
                if(DeBuffs[i].GetMagic()) {
                    CreateRemoveLife(DeBuffs[i].GetHealthPerSecond());
                }
                // Returns on death, so the remaining debuffs wait a frame. Unlike
                // SetRemoveCurrentHP, this path counts no achievements.
                if(CurrentHP <= 0) {
                    Death();
                    return;
                }
            }
        }
    }

    private void DeBuffSpeedtime() {
        for(int i = DeBuffSpeed.Count - 1; i >= 0; i--) {
            if(DeBuffSpeed[i].timeTick() == false) {
                DeBuffSpeed.Remove(DeBuffSpeed[i]);
                continue;
            }
            DeBuffSpeed[i].SetPerTimeReload(DeBuffSpeed[i].GetPerTimeReload() + Time.deltaTime);
            if(DeBuffSpeed[i].GetPerTimeReload() > DeBuffSpeed[i].GetPerTime()) {
                DeBuffSpeed[i].SetPerTimeReload(0);
                // The factor is applied again on every period, so 0.5 applied twice gives 0.25
                // while the debuff lasts.
                CoefSpeed *= DeBuffSpeed[i].GetSpeedPerSecond();
            }
        }
        // Speed returns to 1 only when every speed debuff has expired.
        if(DeBuffSpeed.Count == 0) {
            CoefSpeed = 1f;
        }
    }

    void Update() {
        Bufftime();
        DeBufftime();
        DeBuffSpeedtime();
    }

    IEnumerator EffectTime() {
        yield return new WaitForSeconds(1);
        StartCoroutine(EffectTime());
    }

    public void SetCurrentHP(float NewcurrentHP) {
        CurrentHP = NewcurrentHP;
    }

    public float GetCurrentHP() {
        return CurrentHP;
    }

    /// <summary>
    /// Only changes the state and, for buildings that have a collider, disables it. Nothing is
    /// destroyed here.
    /// </summary>
    private void Death() {
        StateOfCharacter = StateOfCharacter.Death;
        if(TypeOfCharacter == TypeOfCharacter.Building && gameObject.GetComponent<Collider>() != null) {
            gameObject.GetComponent<Collider>().enabled = false;
        }
    }
}
