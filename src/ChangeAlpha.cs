/*
 * When MenuAgregator.AlphaEvent fires, hides the sprite by zeroing its alpha and sets the static
 * Alphaclose flag. Each new instance resets the flag to false in Start.
 */
using UnityEngine;

public class ChangeAlpha : MonoBehaviour
{

    public static bool Alphaclose;
	// Use this for initialization
	void Start () {
        Alphaclose = false;
        MenuAgregator.AlphaEvent += Alpha;
	}

    void OnDestroy()
    {
        MenuAgregator.AlphaEvent -= Alpha;
    }

    void Alpha()
    {
        Alphaclose = true;
        gameObject.GetComponent<UI2DSprite>().alpha = 0;

    }
}
