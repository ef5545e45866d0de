/*
 * Drives the spell upgrade button. Each LabelUpgradeEvent restyles it for the chosen spell and
 * remembers that spell for OnClick, so the event must fire before a click. A click pays and
 * upgrades when the spell is owned and has enough cards and gold; otherwise it opens the Bank or
 * Shop scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UpgradeButton : MonoBehaviour 
{
	MagicInformation mi;
	void Start()
	{
		MenuAgregator.LabelUpgradeEvent += NewLabel;
	}
	void OnDestroy()
	{
		MenuAgregator.LabelUpgradeEvent -= NewLabel;
	}
	void NewLabel(MagicInformation Mi)
	{
		// Level 50 is the cap, where the button is hidden and unclickable. Below it, "b_upgrade_1"
		// marks an upgrade that can be paid now and "b_upgrade_2" every other case, which stays
		// clickable so OnClick can send the player to Bank or Shop.
		if (GameStats.GetSpell_Level (Mi.GetName ()) != 50) {
			gameObject.GetComponent<UIWidget> ().alpha = 1;
			if (GameStats.GetSpell_Level (Mi.GetName ()) > 0) {
				if (GameStats.GetSpell_Card (Mi.GetName ()) >= Phibonachi.Numbers [GameStats.GetSpell_Level (Mi.GetName ())]) {
					// Cost is Gold.coefficient[level - 1] divided by Gold.coefficient[0], so a
					// level 1 spell costs exactly 1 gold.
					if (GameStats.GetGold () >= Gold.coefficient [GameStats.GetSpell_Level (Mi.GetName ()) - 1] / Gold.coefficient [0]) {
						gameObject.GetComponent<UISprite> ().spriteName = "b_upgrade_1";
						gameObject.GetComponent<Collider>().enabled = true;
					} else {
						gameObject.GetComponent<UISprite> ().spriteName = "b_upgrade_2";
						gameObject.GetComponent<Collider>().enabled = true;
					}
				} else {
					gameObject.GetComponent<UISprite> ().spriteName = "b_upgrade_2";
					gameObject.GetComponent<Collider>().enabled = true;
				}
			} else {
				gameObject.GetComponent<UISprite> ().spriteName = "b_upgrade_2";
				gameObject.GetComponent<Collider>().enabled = true;
			}
		} else {
			gameObject.GetComponent<UISprite> ().spriteName = "b_upgrade_2";
			gameObject.GetComponent<Collider>().enabled = false;
			gameObject.GetComponent<UISprite> ().alpha = 0;
		}
		mi = Mi;
	}
	void OnClick()
	{
		if (GameStats.GetSpell_Level (mi.GetName ()) > 0 && GameStats.GetSpell_Card (mi.GetName ()) >= Phibonachi.Numbers [GameStats.GetSpell_Level (mi.GetName ())]) {
			if (GameStats.GetGold () >= Gold.coefficient [GameStats.GetSpell_Level (mi.GetName ()) - 1] / Gold.coefficient [0]) {
				Analytics.Spell("Upgrade",mi.GetName());
				GameStats.SetGold (GameStats.GetGold () - Gold.coefficient [GameStats.GetSpell_Level (mi.GetName ()) - 1] / Gold.coefficient [0]);
				MenuAgregator.upgrade (mi.GetName ());
				MenuAgregator.upgradeeffect ();
				PlayerPrefs.SetInt ("TutorialGame", 1);
				SoundManager.instance.PlaySingleSound (SoundManager.instance.sounds [1]);
				// The level is read again after the upgrade. The panel closes after 0.35 s and
				// progress is saved only when the next step is not affordable or the cap is
				// reached, so a player with enough cards and gold can keep upgrading.
				if (GameStats.GetSpell_Level (mi.GetName ()) != 50) {
					if (GameStats.GetGold () >= Gold.coefficient [GameStats.GetSpell_Level (mi.GetName ()) - 1] / Gold.coefficient [0] &&
					    GameStats.GetSpell_Card (mi.GetName ()) >= Phibonachi.Numbers [GameStats.GetSpell_Level (mi.GetName ())]) {
					} else {
						Invoke ("Close", 0.35f);
						if (SaveServer.Instance) {
							SaveServer.Instance.Save();
						}
					}
				} else {
					Invoke ("Close", 0.35f);
					if (SaveServer.Instance) {
						SaveServer.Instance.Save();
					}
				}
				EscapeStateClass.state = State.Base;
			} else {
				// Missing gold leads to Bank, and missing cards or a spell not yet owned (level 0)
				// lead to Shop. The current scene is stored first for going back.
				BackScene.SceneName = Application.loadedLevelName;
				Application.LoadLevel ("Bank");
				EscapeStateClass.state = State.Bank;
				StartMenuSelect.sel = MenuSelector.Bank;
				SoundManager.instance.PlaySingleSound (SoundManager.instance.sounds [0]);
			}
		} else {
			BackScene.SceneName = Application.loadedLevelName;
			Application.LoadLevel ("Shop");
			StartMenuSelect.sel = MenuSelector.Shop;
			EscapeStateClass.state = State.Shop;
			SoundManager.instance.PlaySingleSound (SoundManager.instance.sounds [0]);
		}
		// Runs on every branch, including after a scene load is requested.
		GameStats.Rewiew ();
		GameStats.DataRewiewer ();
	}
	void Close()
	{
		// The panel is hidden only when GameStats.GetFight() is below 2.
		if (GameStats.GetFight () < 2) {
			MenuAgregator.LocalPosition ("Upgrade", new Vector3 (0, 3000, 0));
			GameStats.Rewiew ();
			GameStats.DataRewiewer ();
		}
	}
}
