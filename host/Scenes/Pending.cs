// Placeholder so that the main menu's parts can be built on this branch before the menus issue
// (host/Scenes/MainMenu.cs) is merged: delete this file when it is.
namespace Host
{
    public static partial class Scenes
    {
        static void BuildMainMenu() { }
    }
}
