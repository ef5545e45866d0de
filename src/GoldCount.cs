/*
 * Writes the floored gold into its UILabel at Start and again every frame, so the label follows
 * any change without events.
 */
using UnityEngine;

public class GoldCount : MonoBehaviour
{
    void Start()
    {
        gameObject.GetComponent<UILabel>().text = Mathf.Floor(GameStats.GetGold()) + "";
    }
    void Update()
    {
        gameObject.GetComponent<UILabel>().text = Mathf.Floor(GameStats.GetGold()) + "";
    }
}
