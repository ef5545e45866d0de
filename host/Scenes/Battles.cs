// The battles count in the main menu: its label, the cooldown's timer, and the battle button that
// gives way to the cooldown when no battles are left.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void ExtendMainMenu_Battles()
        {
            GameObject ui = Game.Find("UIRoot");
            GameObject cooldown = Child(ui, "PlayCooldown");
            TimerForCooldown timer = cooldown.Add<TimerForCooldown>(t => t.Text = Child(cooldown, "Timer").Add<UILabel>());
            Child(ui, "Battles").Add<UILabel>().gameObject.Add<AvailableBattles>().gameObject
                .Add<BattlesRemove>(b => { b.TFCD = timer; b.PlayCoolDown = cooldown.transform; b.Play = Game.Find("UIRoot/Battle").transform; });
        }
    }
}
