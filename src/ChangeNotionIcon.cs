using UnityEngine;

public class ChangeNotionIcon : MonoBehaviour
{
    int KeyNum;
	public void Change(int keys)
    {
        KeyNum = keys;
        // Changed half a second later, while the hint panel is closed.
        Invoke("delay",0.5f);
    }

	void delay()
    {
        gameObject.GetComponent<UILabel>().text = PossibleMagic.HintText[KeyNum];
    }
}
