/*
 * Sets star StarNumber to "star_2" once the level reaches StarNumber times ten, and to "star_1"
 * otherwise. For example, level 27 lights stars 1 and 2, and star 0 is always lit.
 */
using UnityEngine;

public class UpgradeStarInformation : MonoBehaviour {
    public int StarNumber;
	void Start () {
        MenuAgregator.LabelUpgradeEvent +=Star_Information;
	}

    void OnDestroy()
    {
        MenuAgregator.LabelUpgradeEvent -= Star_Information;
    }

    private void Star_Information(MagicInformation Mi)
    {
        if (StarNumber <= Mathf.Floor((Mi.GetLevel() / 10f)))
        {
            gameObject.GetComponent<UISprite>().spriteName = "star_2";
        }
        else
        {
            gameObject.GetComponent<UISprite>().spriteName = "star_1";
        }
    }
}
