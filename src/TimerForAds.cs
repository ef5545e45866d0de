/*
 * Keeps an ad cooldown end time as a string in PlayerPrefs under "CooldownAds", and each frame
 * shows the time remaining. Once the end time has passed, "Ads" moves into place and "AdsWait"
 * moves 1000 units up; while waiting, the two swap. AddMinute starts a new cooldown.
 */
using UnityEngine;
using System;

public class TimerForAds : MonoBehaviour {
    public UILabel Text;

	private DateTime DT;
    private DateTime nowDT;
    private TimeSpan TS;
	public float Minute = 3f;

    private bool Ready = true;
    void Start()
    {
        // On the first run the end time is set to now, so ads are ready at once.
        if (PlayerPrefs.GetInt("FirstTimeAds") == 0)
        {
            nowDT = DateTime.Now;
            PlayerPrefs.SetString("CooldownAds", nowDT.ToString());
            PlayerPrefs.SetInt("FirstTimeAds", 1);
        }
        DT = DateTime.Parse(PlayerPrefs.GetString("CooldownAds"));
        TS = DT.Subtract(nowDT);

        Ready = DT.CompareTo(DateTime.Now) <= 0;

        if (Ready)
        {
            Init();
        }
        else
        {
            NotInit();
        }
    }

    public bool GetReady()
    {
        return Ready;
    }

    public void Init()
    {
        MenuAgregator.LocalPosition("Ads",Vector3.zero);
		MenuAgregator.LocalPosition("AdsWait",Vector3.up*1000);
    }

    public void NotInit()
    {
        MenuAgregator.LocalPosition("Ads",Vector3.up*1000);
		MenuAgregator.LocalPosition("AdsWait",Vector3.zero);
    }
	
	public void AddMinute() {
		DT = DateTime.Now.AddMinutes(Minute);
		PlayerPrefs.SetString("CooldownAds", DT.ToString());
	}

    public TimeSpan GetTS()
    {
        return TS;
    }

    void Update()
    {
        TS = DT.Subtract(DateTime.Now);
        // Only the minutes and seconds components are shown, so a wait of an hour or more drops
        // the hours.
        Text.text = String.Format("{0:D2}:{1:D2}", TS.Minutes, TS.Seconds);
        Ready = DT.CompareTo(DateTime.Now) <= 0;

        if (Ready)
        {
            Init();
        }
        else
        {
            NotInit();
        }
    }
}
