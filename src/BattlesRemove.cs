/*
 * Runs every frame once the server time has arrived. With no battles left, it moves PlayCoolDown
 * to y = -38 and parks Play at 2000, and it does the reverse otherwise. While no battles are left
 * and the cooldown's hours, minutes and seconds are all at or below zero, it grants 5 battles
 * through AvailableBattles.
 */
using UnityEngine;

public class BattlesRemove : MonoBehaviour {
    public TimerForCooldown TFCD;
    public Transform PlayCoolDown;
    public Transform Play;
	
	// Update is called once per frame
	void Update () {
        // Nothing is updated until TimerForCooldown.serverTimeReceived is set.
        if (TimerForCooldown.serverTimeReceived)
        {


            if (GameStats.GetBattles() <= 0)
            {
                PlayCoolDown.localPosition = Vector3.up * -38f;
                Play.localPosition = Vector3.up * 2000;
            }
            else
            {
                PlayCoolDown.localPosition = Vector3.up * 2000;
                Play.localPosition = Vector3.up * -38f;
            }
            if (GameStats.GetBattles() <= 0)
            {
                // GetTS is called once for each part that is checked.
                if (TFCD.GetTS().Hours <= 0)
                {

                    if (TFCD.GetTS().Minutes <= 0)
                    {
                        if (TFCD.GetTS().Seconds <= 0)
                        {

                            AvailableBattles.instance.AddBattles(5);


                        }
                    }
                }
            }
            

        }
	}
}
