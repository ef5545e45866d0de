/*
 * On each LabelUpgradeEvent, sets this sprite to the icon that PossibleMagic.Icon gives for the
 * spell's name.
 */
using UnityEngine;

public class UpgradeSpriteNameInformation : MonoBehaviour {
    void Start()
    {
        MenuAgregator.LabelUpgradeEvent += NewLabel;
    }

    void OnDestroy()
    {
        MenuAgregator.LabelUpgradeEvent -= NewLabel;
    }

    private void NewLabel(MagicInformation Sign)
    {
        gameObject.GetComponent<UISprite>().spriteName = PossibleMagic.Icon[Sign.GetName()];
    }
}
