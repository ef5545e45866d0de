/*
 * On each OnChangeButton event this hides the widget, waits delay seconds, then shows it with the
 * experience for the player's level. It shows the win amount when star1 exceeds star2 and the lose
 * amount otherwise, so equal counts show the lose amount.
 */
using UnityEngine;
using System.Collections;

public class NumberOfXP : MonoBehaviour
{
    public UILabel goldlabel;
    public float delay = 0.5f;

    void Start()
    {
        EventAgregator.OnChangeButton += ChangeLabel;
    }
    void OnDestroy()
    {
        EventAgregator.OnChangeButton -= ChangeLabel;
    }
    void ChangeLabel(int star1, int star2)
    {
        StartCoroutine(Delay(star1 > star2));
    }
    IEnumerator Delay(bool apply)
    {
        gameObject.GetComponent<UIWidget>().alpha = 0;
        yield return new WaitForSeconds(delay);
        if (apply)
        {
            gameObject.GetComponent<UIWidget>().alpha = 1;
            goldlabel.text = "+ " + Level.WinExperience[GameStats.GetLevel()];
        }
        else
        {
            gameObject.GetComponent<UIWidget>().alpha = 1;
            goldlabel.text = "+ " + Level.LoseExperience[GameStats.GetLevel()];
        }
    }
}
