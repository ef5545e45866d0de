using UnityEngine;

public class ChangeIconNotion : MonoBehaviour
{

    string key;
	public void Change(string spellKey)
    {
        key = spellKey;
        // The icon is swapped half a second later, in time with the 0.5 second slide in
        // ChangeMagicIcon.
        Invoke("delay",0.5f);
    }

    void delay()
    {
            // Throws if key is not an entry in PossibleMagic.Icon.
            gameObject.GetComponent<UISprite>().spriteName = PossibleMagic.Icon[key];
    }
}
