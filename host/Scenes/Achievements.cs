// The achievements screen, a panel of "MainMenu": a row for each achievement, and the mark that
// moves while one can be claimed; in the battle, the notice of a tier reached.
using System;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Builds one row per Achievements value, named after it. The row's AchieveObject is the
        /// one passed to every script on the row's children.
        /// </summary>
        static void ExtendMainMenu_Achievements()
        {
            GameObject root = Root("Achievements");
            GameObject grid = Child(root, "Grid");
            foreach (Achievements a in Enum.GetValues(typeof(Achievements)))
            {
                GameObject row = Child(grid, a.ToString());
                AchieveObject o = row.Add<AchieveObject>(r => r.Achive = a);
                Child(row, "Name").Add<UILabel>().gameObject.Add<NameAchieve>(c => c.Achieve = o);
                Child(row, "Discription").Add<UILabel>().gameObject.Add<DiscriptionAchieve>(c => c.Achieve = o);
                GameObject fill = Child(row, "Fill");
                fill.Add<UILabel>();
                fill.Add<UI2DSprite>();
                fill.Add<FillAchieve>(c => c.Achieve = o);
                Child(row, "Gold").Add<UILabel>().gameObject.Add<GoldAchieve>(c => c.Achieve = o);
                GameObject stars = Child(row, "Stars");
                // Star0 to Star2 fill the first three entries of c.star, which must already have
                // room for three.
                stars.Add<StarAchieve>(c => { c.Achieve = o; for (int i = 0; i < 3; i++) c.star[i] = Child(stars, "Star" + i).Add<UISprite>(); });
                GameObject bar = Child(row, "Bar");
                bar.Add<UISprite>();
                GameObject button = Child(row, "Get");
                button.Add<BoxCollider>();
                button.Add<UIButton>();
                // The button script and the row's AvailableGetAchieveButton receive the same
                // Button and Bar objects.
                button.Add<AchieveButton>(c => { c.Achieve = o; c.Button = button; c.Bar = bar; });
                row.Add<AvailableGetAchieveButton>(c => { c.Achieve = o; c.Button = button; c.Bar = bar; });
            }
            GameObject mark = Child(root, "New");
            // The mark doesn't move on start; its move is 10 units up from the zero position.
            ChangeMove move = mark.Add<ChangeMove>(c => { c.OnStart = false; c.Move = Vector3.up * 10; c.BeforeMove = Vector3.zero; });
            // NewUgradeAchieve receives the row grid and the ChangeMove created just above.
            mark.Add<NewUgradeAchieve>(c => { c.Grid = grid; c.CM = move; });
        }

        /// <summary>
        /// The first fight gets the same achievement notice as an ordinary battle.
        /// </summary>
        static void ExtendTutorialLevel_Achievements() { ExtendLevel_Achievements(); }

        static void ExtendLevel_Achievements()
        {
            GameObject notice = Root("NewAchieve");
            notice.transform.localPosition = new Vector3(0, 635, 0);
            Sounds(notice);
            notice.Add<BoxCollider>();
            // The notice's label is its child "Text", handed to NewAchieve.
            notice.Add<NewAchieve>(n => n.Text = Child(notice, "Text").Add<UILabel>());
        }
    }
}
