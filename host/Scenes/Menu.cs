// The first-run menu: a character (side and sex) to pick, then the name field and its buttons,
// and Escape.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The characters' pictures, side then sex, as the profile's icons are indexed.</summary>
        static readonly string[] Characters = { "LightMale", "LightFemale", "DarkMale", "DarkFemale" };

        static void BuildMenu()
        {
            GameObject ui = Root("UIRoot");
            GameObject gender = Child(ui, "Gender");
            foreach (string side in new[] { "Light", "Dark" })
                foreach (string sex in new[] { "Male", "Female" })
                    Child(gender, side + sex).Add<UpgradeMenuSex>(u => { u.Side = side; u.Sex = sex; }).gameObject
                        .Add<ClickStateClass>(c => c.state = State.Name);
            Sprite[] pictures = Load<Sprite>(Characters);
            Child(gender, "Picture").Add<UI2DSprite>().gameObject.Add<SelectSidePicture>(p =>
            {
                p.LightMale = pictures[0]; p.LightFemale = pictures[1]; p.DarkMale = pictures[2]; p.DarkFemale = pictures[3];
            });
            GameObject name = Child(ui, "Name");
            UILabel typed = Child(name, "Input").Add<UILabel>();
            typed.gameObject.Add<UIInput>(i => i.label = typed);
            Child(name, "Ok").Add<SaveName>(s => { s.input = typed; s.SceneName = "TutorialLevel"; });
            // The scene opens on the side and sex step; a character picked goes on to the name, and
            // Escape there presses Back to the side and sex.
            Child(name, "Back").Add<ClickStateClass>(c => c.state = State.Gender);
            Escape("Escape", State.Gender);
        }
    }
}
