// The main menu's top players screen (eight rows, the league buttons and their marker) and the
// online count. The next opponent is drawn again in "Loading" before each battle, so only the
// battle names it.
using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void ExtendMainMenu_TopPlayers()
        {
            GameObject top = Root("TopPlayers");
            GameObject table = Child(top, "Table");
            RatingInform[] rows = Enumerable.Range(0, 8).Select(i => Child(table, "Row" + i).Add<RatingInform>(r =>
            {
                r.NameLabel = Child(r.gameObject, "Name").Add<UILabel>();
                r.RatingLabel = Child(r.gameObject, "Rating").Add<UILabel>();
                r.PlaceLabel = Child(r.gameObject, "Place").Add<UILabel>();
                r.Icon = Child(r.gameObject, "Icon").Add<UISprite>();
                r.Flag = Child(r.gameObject, "Flag").Add<UISprite>();
                r.You = Child(r.gameObject, "You");
            })).ToArray();
            table.Add<TableRatingInformation>(t => { t.TopPlayers = true; t.RatingInfo = rows; });
            GameObject leagues = Child(top, "Leagues");
            Transform[] emblems = new[] { "Wood", "Stone", "Bronze", "Silver", "Gold", "Diamond" }.Select((name, i) =>
            {
                GameObject b = Child(leagues, name);
                b.transform.localPosition = new Vector3(0, -40 * i, 0);
                b.Add<LeagueSelect>(s => s.leagues = (Leagues)i);
                return b.transform;
            }).ToArray();
            Child(leagues, "Selector").Add<LeagueSelector>(s => s.Emblems = emblems);
            Child(top, "Online").Add<UILabel>().gameObject.Add<OnlineNumbers>();
            Child(top, "OnlineServer").Add<OnlineServer>();
        }
    }
}
