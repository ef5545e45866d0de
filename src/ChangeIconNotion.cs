using UnityEngine;

public class ChangeIconNotion : MonoBehaviour
{

    string Keys;
	public void Change(string keys)
    {
        Keys = keys;
        // The icon is swapped half a second later, in time with the 0.5 second slide in
        // ChangeMagicIcon.
        Invoke("delay",0.5f);
    }

    void delay()
    {
            // Throws if Keys is not an entry in PossibleMagic.Icon.
            gameObject.GetComponent<UISprite>().spriteName = PossibleMagic.Icon[Keys];
    }
}
