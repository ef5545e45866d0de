/*
 * Shows the level of the spell named DM.Name in a UILabel. StatsEvent reads either the player's
 * level from GameStats or the level of the player at TableRatingInformation.NumberOfEnemy from
 * TopPlayersStats. StatsTopEvent passes the top player's index directly. Both handlers are removed
 * in OnDestroy.
 */
using UnityEngine;

public class LevelEnemyInformationInGame : MonoBehaviour
{

    public Surprise DM;

    void Start()
    {
        MenuAgregator.StatsEvent += Stats;
        MenuAgregator.StatsTopEvent += TopStats;
    }

    void OnDestroy()
    {
        MenuAgregator.StatsEvent -= Stats;
        MenuAgregator.StatsTopEvent -= TopStats;
    }

    void Stats (bool Player) // bool - Заклинание пользователя или врага.
    {
        if(Player)
        {
            gameObject.GetComponent<UILabel>().text = GameStats.GetSpell_Level(DM.Name).ToString();
        }
        else
        {
            gameObject.GetComponent<UILabel>().text = TopPlayersStats.GetSpell_Level(TableRatingInformation.NumberOfEnemy, DM.Name).ToString();
        }
    }

    void TopStats(int Player)
    {
        gameObject.GetComponent<UILabel>().text = TopPlayersStats.GetSpell_Level(Player, DM.Name).ToString();
    }
}
