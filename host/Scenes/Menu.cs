// The first-run menu: a character (side and sex) to pick, then the name field and its button.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void BuildMenu()
        {
            GameObject ui = Root("UIRoot");
            GameObject gender = Child(ui, "Gender");
            foreach (string side in new[] { "Light", "Dark" })
                foreach (string sex in new[] { "Male", "Female" })
                    Child(gender, side + sex).Add<UpgradeMenuSex>(u => { u.Side = side; u.Sex = sex; });
            Child(gender, "Picture").Add<UI2DSprite>().gameObject.Add<SelectSidePicture>(p =>
            {
                p.LightMale = Resources.Load<Sprite>("LightMale");
                p.LightFemale = Resources.Load<Sprite>("LightFemale");
                p.DarkMale = Resources.Load<Sprite>("DarkMale");
                p.DarkFemale = Resources.Load<Sprite>("DarkFemale");
            });
            GameObject name = Child(ui, "Name");
            UILabel typed = Child(name, "Input").Add<UILabel>();
            typed.gameObject.Add<UIInput>(i => i.label = typed);
            Child(name, "Ok").Add<SaveName>(s => { s.input = typed; s.SceneName = "TutorialLevel"; });
        }
    }
}
