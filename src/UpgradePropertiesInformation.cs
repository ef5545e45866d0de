/*
 * Shows a spell's main effect on a label, a sprite, or both on the same object. A spell with
 * damage per second above 0 is shown as damage; otherwise one with heal per second above 0 is
 * shown as heal, and one with neither is hidden. NameMagic selects the caption variant, while the
 * other variant shows the value and a small icon.
 */
using UnityEngine;

public class UpgradePropertiesInformation : MonoBehaviour 
{
	public bool NameMagic;
	void Start ()
	{
		MenuAgregator.LabelUpgradeEvent += NewLabel;
	}
	void OnDestroy()
	{
		MenuAgregator.LabelUpgradeEvent -= NewLabel;
	}
	void NewLabel(MagicInformation Sign)
	{
		// Alpha is reset first so a widget hidden for an earlier spell shows again.
		gameObject.GetComponent<UIWidget> ().alpha = 1;
		if (Sign.GetDPS (Sign.GetLevel ()) > 0) {

			if (gameObject.GetComponent<UILabel> ()) {
				if (NameMagic) {
					gameObject.GetComponent<UILabel> ().text = Words.GetWords ("Damage") + " : ";
				} else {
					// Values are rounded up. At level 50 no gain is shown; when cards suffice, the
					// gain is the difference of the rounded values, e.g. 10.2 now and 12.7 next
					// show "11 +2".
					if (Sign.GetLevel () == 50) {
						gameObject.GetComponent<UILabel> ().text = Mathf.CeilToInt(Sign.GetDPS (Sign.GetLevel ())) + string.Empty;
					} else if (Sign.GetCurrentCards () >= Sign.GetCards ()) {
						gameObject.GetComponent<UILabel> ().text = Mathf.CeilToInt(Sign.GetDPS (Sign.GetLevel ())) + "[ABFF00] +" +
							(Mathf.CeilToInt (Sign.GetDPS (Sign.GetLevel () + 1)) - Mathf.CeilToInt (Sign.GetDPS (Sign.GetLevel ()))) + "[-]";
					} else {
						gameObject.GetComponent<UILabel> ().text = Mathf.CeilToInt(Sign.GetDPS (Sign.GetLevel ())) + string.Empty;
					}
				}
			}
			if (gameObject.GetComponent<UISprite> ()) {
				gameObject.GetComponent<UISprite> ().spriteName = "damage";
				gameObject.GetComponent<UISprite> ().MakePixelPerfect ();
				if (!NameMagic) {
					// After MakePixelPerfect the icon is scaled to 60% with truncation, e.g. 50x40
					// becomes 30x24.
					gameObject.GetComponent<UIWidget> ().width = (int)(gameObject.GetComponent<UIWidget> ().width * 0.6f);
					gameObject.GetComponent<UIWidget> ().height = (int)(gameObject.GetComponent<UIWidget> ().height * 0.6f);
				}
			}
		} else if (Sign.GetHPS (Sign.GetLevel ()) > 0) {
			if (gameObject.GetComponent<UILabel> ()) {
				if (NameMagic) {
					gameObject.GetComponent<UILabel> ().text = Words.GetWords ("Heal") + " : ";
				} else {
					if (Sign.GetLevel () == 50) {
						gameObject.GetComponent<UILabel> ().text = Mathf.CeilToInt(Sign.GetHPS (Sign.GetLevel ())) + string.Empty;
					} else if (Sign.GetCurrentCards () >= Sign.GetCards ()) {
						gameObject.GetComponent<UILabel> ().text = Mathf.CeilToInt(Sign.GetHPS (Sign.GetLevel ())) + "[ABFF00] +" +
							(Mathf.CeilToInt (Sign.GetHPS (Sign.GetLevel () + 1)) - Mathf.CeilToInt (Sign.GetHPS (Sign.GetLevel ()))) + "[-]";
					} else {
						gameObject.GetComponent<UILabel> ().text = Mathf.CeilToInt(Sign.GetHPS (Sign.GetLevel ())) + string.Empty;
					}
				}
			}
			if (gameObject.GetComponent<UISprite> ()) {
				gameObject.GetComponent<UISprite> ().spriteName = "heal";
				gameObject.GetComponent<UISprite> ().MakePixelPerfect ();
				if (!NameMagic) {
					gameObject.GetComponent<UIWidget> ().width = (int)(gameObject.GetComponent<UIWidget> ().width * 0.6f);
					gameObject.GetComponent<UIWidget> ().height = (int)(gameObject.GetComponent<UIWidget> ().height * 0.6f);
				}
			}
		} else {
			gameObject.GetComponent<UIWidget> ().alpha = 0;
		}
	}
}
