/*
 * Sets the label to PossibleMagic.HintText half a second after Change, using the most recently
 * stored index.
 */
using UnityEngine;

public class ChangeNotionIcon : MonoBehaviour
{
    int hintIndex;
	public void Change(int index)
    {
        hintIndex = index;
        Invoke("delay",0.5f);
    }

	void delay()
    {
        gameObject.GetComponent<UILabel>().text = PossibleMagic.HintText[hintIndex];
    }
}
