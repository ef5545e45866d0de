// The first scene: the server address, the data parsers, the button that goes on, and Escape.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void BuildStart()
        {
            Root("SelectAPI").Add<SelectAPI>(s => { s.Test = true; s.TestURL = Game.ServerUrl; });
            Root("SpellParser").Add<SpellParser>();
            Root("UnitParser").Add<UnitParser>();
            GameObject bots = Root("BotInformationParser");
            bots.Add<NickName>();
            BotParser parser = bots.Add<BotParser>();
            bots.Add<BotInformationParser>(b => { b.url = Http("/files/BotInformation.json"); b.BP = parser; });
            Root("ParametrsParser").Add<ParametrsParser>(p => p.url = Http("/warlock/files/Parametrs.json"));
            Root("CardsDictinary").Add<CardsDictinary>();
            Root("SaveServer").Add<SaveServer>();
            GameObject ui = Root("UIRoot");
            Child(ui, "Play").Add<NextScene>();
            // The first screen: Escape quits.
            Escape("Escape", State.Menu);
        }
    }
}
