/*
 * Shows the player's gold in a UILabel, padded with grey zeros to five digits, and animates gold
 * gains with flying coins. Parent's children are a pool of coins that are hidden at Start.
 * AddGoldRewiewEvent sends some of them, staggered, from a world position to the Gold transform,
 * and each landing redraws the label with the gold minus the share still in flight. RewiewEvent
 * instead grows the label, flashes the number red and shrinks it back.
 */
using UnityEngine;
using System.Collections;

public class GoldCost : MonoBehaviour
{
    public Transform Gold;
    public GameObject Parent;
    public float delay = 0.25f;

    void Start ()
    {
        ShowGold("FFFFFF");
        if (Parent)
        {
            // Coins are shown only while flying, and Activator hides each one again when it
            // finishes.
            for (int i = 0; i < Parent.transform.childCount; i++)
            {
                Parent.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        
        GameStats.RewiewEvent += Review;
        GameStats.AddGoldRewiewEvent += AddGoldRewiewEvent;
    }

    void OnDestroy()
    {
        GameStats.RewiewEvent -= Review;
        GameStats.AddGoldRewiewEvent -= AddGoldRewiewEvent;
    }

    void AddGoldRewiewEvent(Vector3 transvalue, float value)
    {
        Debug.Log(value);
        if (Parent)
        {
            // Above 10 every pooled coin flies; otherwise one coin flies per started unit, so a
            // value of 2.5 sends coins 0, 1 and 2. Parent then needs at least that many children.
            if (value > 10)
            {
                for (int i = 0; i < Parent.transform.childCount; i++)
                {
                    StartCoroutine(Activator(transvalue, i, Parent.transform.GetChild(i).gameObject, delay, value));
                }
            }
            else
            {
                for (int i = 0; i < value; i++)
                {
                    StartCoroutine(Activator(transvalue, i, Parent.transform.GetChild(i).gameObject, delay, value));
                }
            }
        }
    }

    /// <summary>
    /// Places coin i with a random offset of up to 0.1 on x and y and waits i * Delay / 3 in either
    /// branch, so coin 3 with a Delay of 0.25 starts at 0.25 s. It then shows the coin and tweens
    /// it to Gold over Delay seconds. After landing it redraws the label, waits 0.3 s, plays sound
    /// 3, and resets and hides the coin for the next event.
    /// </summary>
    IEnumerator Activator(Vector3 transvalue, int i, GameObject go, float Delay, float value)
    {
        go.transform.position = transvalue + new Vector3(Random.Range(-0.1f,0.1f), Random.Range(-0.1f, 0.1f), 0);
        if(i < 3) yield return new WaitForSeconds(i*Delay/3);
        else yield return new WaitForSeconds(i * Delay / 3);
        go.SetActive(true);
        go.GetComponent<ParticleCoin>().Blast();
        LeanTween.move(go, Gold.position, Delay);
        yield return new WaitForSeconds(Delay);
        // The wait above equals the tween time, so this second burst plays when the coin arrives.
        go.GetComponent<ParticleCoin>().Blast();
        ShowGoldLanded(i, "FFFFFF", value);
        yield return new WaitForSeconds(0.3f);
        SoundManager.instance.PlaySingleSound(SoundManager.instance.sounds[3]);
        go.transform.localPosition = Vector3.zero;
        go.SetActive(false);
    }

    void Review()
    {
        StartCoroutine(Scale(0.2f));
    }

    /// <summary>
    /// Shows gold minus the part still in flight. After coin i lands, (i+1)/n of the value is
    /// counted, n being the coins that fly. For example, gold 500, value 100, ten coins and i 0
    /// show 410.
    /// </summary>
    void ShowGoldLanded(int i, string color, float value)
    {
        // With a value of 2.5, n is 3, so after coin 0 a gold total of 100 shows Ceil(100 - 1.67)
        // = 99.
        float n = value > 10 ? Parent.transform.childCount : Mathf.Ceil(value);
        // The digit count of the number shown picks how many padding zeros make five characters.
        // Six or more digits get no padding.
        switch(Mathf.CeilToInt(GameStats.GetGold() - (value - (i + 1)*value/n)).ToString().Length)
        {
            // Bracketed hex codes are NGUI colour tags: the padding zeros get 504343, the number
            // gets color, and [-] closes each tag.
            case 1:
                gameObject.GetComponent<UILabel>().text = "[504343]0000[-][" + color + "]" + Mathf.CeilToInt(GameStats.GetGold() - (value - (i + 1) * value / n)) + "[-]";
                break;
            case 2:
                gameObject.GetComponent<UILabel>().text = "[504343]000[-][" + color + "]" + Mathf.CeilToInt(GameStats.GetGold() - (value - (i + 1) * value / n)) + "[-]";
                break;
            case 3:
                gameObject.GetComponent<UILabel>().text = "[504343]00[-][" + color + "]" + Mathf.CeilToInt(GameStats.GetGold() - (value - (i + 1) * value / n)) + "[-]";
                break;
            case 4:
                gameObject.GetComponent<UILabel>().text = "[504343]0[-][" + color + "]" + Mathf.CeilToInt(GameStats.GetGold() - (value - (i + 1) * value / n)) + "[-]";
                break;
            case 5:
                gameObject.GetComponent<UILabel>().text = "[" + color + "]" + Mathf.CeilToInt(GameStats.GetGold() - (value - (i + 1) * value / n)) + "[-]";
                break;
            default:
                gameObject.GetComponent<UILabel>().text = "[" + color + "]" + Mathf.CeilToInt(GameStats.GetGold() - (value - (i + 1) * value / n)) + "[-]";
                break;
        }
    }

    /// <summary>
    /// Uses the same padding as ShowGoldLanded but on the floored total, so 1234.9 shows a grey "0"
    /// followed by "1234".
    /// </summary>
    void ShowGold(string color)
    {
        switch (Mathf.Floor(GameStats.GetGold()).ToString().Length)
        {
            case 1:
                gameObject.GetComponent<UILabel>().text = "[504343]0000[-][" + color + "]" + Mathf.Floor(GameStats.GetGold()) + "[-]";
                break;
            case 2:
                gameObject.GetComponent<UILabel>().text = "[504343]000[-][" + color + "]" + Mathf.Floor(GameStats.GetGold()) + "[-]";
                break;
            case 3:
                gameObject.GetComponent<UILabel>().text = "[504343]00[-][" + color + "]" + Mathf.Floor(GameStats.GetGold()) + "[-]";
                break;
            case 4:
                gameObject.GetComponent<UILabel>().text = "[504343]0[-][" + color + "]" + Mathf.Floor(GameStats.GetGold()) + "[-]";
                break;
            case 5:
                gameObject.GetComponent<UILabel>().text = "[" + color + "]" + Mathf.Floor(GameStats.GetGold()) + "[-]";
                break;
            default:
                gameObject.GetComponent<UILabel>().text = "[" + color + "]" + Mathf.Floor(GameStats.GetGold()) + "[-]";
                break;
        }

    }

    /// <summary>
    /// Scales to 1.1 over time, turns red after 2 * time, turns white again after one more time and
    /// then scales back, about 4 * time in all, which is 0.8 s when called from Review. Each
    /// RewiewEvent starts its own copy.
    /// </summary>
    IEnumerator Scale(float time)
    {
        LeanTween.scale(gameObject, Vector3.one * 1.1f, time);
        yield return new WaitForSeconds(2 * time);
        ShowGold("FF0000");
        yield return new WaitForSeconds(time);
        ShowGold("FFFFFF");
        LeanTween.scale(gameObject, Vector3.one, time);
        yield return new WaitForSeconds(time);
    }

}
