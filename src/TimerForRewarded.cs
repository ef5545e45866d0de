/*
 * Gates rewarded videos behind a cooldown of Minute minutes on the device clock, stored under
 * "LimitForRewarded". ShowPanels moves three panels on screen (zero) or away (3000 up) through
 * MenuAgregator: the timer panel while cooling down, otherwise the available or not-available
 * panel depending on whether a video is loaded. Ad events registered in Start and removed in
 * OnDestroy update videoReady and pay the reward.
 */
using UnityEngine;
using System;

public class TimerForRewarded : MonoBehaviour
{
	public UILabel Text;
	DateTime DT, nowDT;
	TimeSpan TS;
	public float Minute = 4;
	bool Ready = true;
	bool success;	// ad view finished
	bool videoReady;
	void Start ()
	{
		nowDT = DateTime.Now;
		// A missing entry defaults to now, so the first launch starts ready.
		DT = DateTime.Parse(PlayerPrefs.GetString("LimitForRewarded", nowDT.ToString()));
		TS = DT.Subtract (nowDT);
		videoReady = AMEvents.Ad.RewardedVideo.IsRewardedVideoReady();
		ShowPanels ();
		AMEvents.Ad.RewardedVideo.Success += YourRewardedSuccessHandler;
		AMEvents.Ad.RewardedVideo.Closed += onClosed_admob;
		AMEvents.Ad.RewardedVideo.Ready += onReady;
	}
	void OnDestroy()
	{ // this is the recommended way to remove delegates on scene unload
		AMEvents.Ad.RewardedVideo.Success -= YourRewardedSuccessHandler;
		AMEvents.Ad.RewardedVideo.Closed -= onClosed_admob;
		AMEvents.Ad.RewardedVideo.Ready -= onReady;
	}
	void ShowPanels ()
	{
		Ready = DT.CompareTo (DateTime.Now) <= 0;
		if (Ready) {
			MenuAgregator.LocalPosition("RewardedNotAvailableWithTimer",Vector3.up * 3000);
			if (videoReady) {
				MenuAgregator.LocalPosition("RewardedAvailable",Vector3.zero);
				MenuAgregator.LocalPosition("RewardedNotAvailable",Vector3.up * 3000);
			} else {
				MenuAgregator.LocalPosition("RewardedAvailable",Vector3.up * 3000);
				MenuAgregator.LocalPosition("RewardedNotAvailable",Vector3.zero);
			}
		} else {
			MenuAgregator.LocalPosition("RewardedAvailable",Vector3.up * 3000);
			MenuAgregator.LocalPosition("RewardedNotAvailable",Vector3.up * 3000);
			MenuAgregator.LocalPosition("RewardedNotAvailableWithTimer",Vector3.zero);
		}
	}
	public bool GetReady ()
	{
		return Ready;
	}
	public void Init () {
		AMEvents.Ad.RewardedVideo.ShowRewardedVideo();
		// The cooldown starts when the video is requested, not when it finishes.
		DT = DateTime.Now.AddMinutes(Minute);
		PlayerPrefs.SetString("LimitForRewarded", DT.ToString()); 

	}
	public TimeSpan GetTS ()
	{
		return TS;
	}
	void Update ()
	{
		TS = DT.Subtract (System.DateTime.Now);
		// Minutes component plus zero-padded seconds, e.g. 3 min 7 s left reads "3m 07s".
		Text.text = TS.Minutes + "m " + string.Format ("{0:D2}", TS.Seconds) + "s";
		Ready = DT.CompareTo (System.DateTime.Now) <= 0;
		ShowPanels ();
	}
	void OnClick()
	{
		Init ();
	}

	void YourRewardedSuccessHandler(int reward)
	{
		success = true;
	}

	void onClosed_admob()
	{
		success = false;
		videoReady = false;
		// Each close pays one gold, counts it toward the gold achievement, plays the gold effect
		// at this object and saves to the server when a SaveServer instance exists.
		GameStats.SetGold (GameStats.GetGold()+1);
		GameStats.SetAchieveGold (GameStats.GetAchieveGold()+1);
		GameStats.AddGoldVoid(transform.position,1);
		if (SaveServer.Instance) {
			SaveServer.Instance.Save();
		}
	}
	void onReady () 
	{
		videoReady = true;
	}
}
