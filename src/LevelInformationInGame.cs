/*
 * Writes the level of spell DM.Key into its UILabel once at Start, so later level changes are not
 * shown.
 */
using UnityEngine;

public class LevelInformationInGame : MonoBehaviour
{
    public DragMagic DM;

    void Start()
    {
        Level_Information();
    }

    void Level_Information()
    {
        gameObject.GetComponent<UILabel>().text = GameStats.GetSpell_Level(DM.Key).ToString();
    }
}
