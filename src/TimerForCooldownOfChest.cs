/*
 * Runs a chest cooldown against server time rather than the device clock. A coroutine polls the
 * time endpoint every 30 seconds, or 10 seconds after an error, and keeps the answer in deltaDT;
 * the first answer also seeds the stored end time. Update compares that end time, DT, with deltaDT
 * each frame to set the collider, animation and countdown label. A click starts a new cooldown of
 * Hour hours from the last server time.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

public class TimerForCooldownOfChest : MonoBehaviour
{
	public UILabel Text;
	DateTime DT, nowDT;
	TimeSpan TS;
	public float Hour = 8;
	bool Ready = true;

	public bool Test;
	public Sprite startsprite;
	public Animator Anim;
	public DateTime deltaDT;
	bool serverTimeReceived;
	public string Url = "/api/v2_0/time";
	[NonSerialized]
	public float maxLoadTime = 10f;
	private void Awake()
	{
		StartCoroutine (Timer ());
	}
	void FirstStart()
	{
		// On the very first run the stored end time is the server time itself, so the chest opens
		// at once.
		if (PlayerPrefs.GetInt ("FirstTimeForChest") == 0) {
			nowDT = deltaDT;
			GameStats.SetDailyChestCoolDown (nowDT.ToString ());
			PlayerPrefs.SetInt ("FirstTimeForChest", 1);
		}
		DT = DateTime.Parse (GameStats.GetDailyChestCoolDown());
		TS = DT.Subtract (nowDT);
	}
	public bool GetReady ()
	{
		return Ready;
	}
	void OnClick ()
	{
		Init (Hour);
	}
	public void Init (float hour) {
		DT = deltaDT.AddHours(hour);
		GameStats.SetDailyChestCoolDown (DT.ToString ());
	}
	public TimeSpan GetTS ()
	{
		return TS;
	}
	IEnumerator Timer () {
		float timer = 0.0f;
		bool failed = false;
		WWW download = new WWW(SelectAPI.url + Url);
		while (!download.isDone)
		{            
			// We want to kill it after maxLoadTime seconds
			if (timer > maxLoadTime)
			{
				failed = true;
				break;
			}
			timer += Time.deltaTime;
			yield return null;
		}
		// After a timeout the request is disposed and the coroutine ends without scheduling
		// another poll, so deltaDT stops updating.
		if (failed)
		{
			// We should dispose WWW instance
			// if the timeout failed because Unity will never kill the connection by itself
			download.Dispose ();
		}
		else if (!string.IsNullOrEmpty(download.error))
		{
			print("Error downloading: " + download.error);
			yield return new WaitForSeconds(10.0f);
			StartCoroutine (Timer ());
		}
		else
		{
			deltaDT = Convert.ToDateTime(download.text);
			if (!serverTimeReceived) {
				serverTimeReceived = true;
				FirstStart ();	
			}
			yield return new WaitForSeconds(30.0f);
			StartCoroutine (Timer ());
		}
	}
	void Update ()
	{
		if (serverTimeReceived) {
			Ready = DT.CompareTo (deltaDT) <= 0;
			if (!Ready) {
				GetComponent<Collider> ().enabled = false;
				Anim.SetTrigger ("Idle");
				TS = DT.Subtract (deltaDT);
				// deltaDT only changes every 30 seconds, so the label moves in steps; e.g. 1 h 5
				// min left shows "1h 05m", 45 min shows "45m" and 30 s shows "< 1m".
				if (TS.Hours >= 1) {
					Text.text = TS.Hours + "h " + string.Format ("{0:D2}", TS.Minutes) + "m";
				} else if (TS.Minutes >= 1) {
					Text.text = TS.Minutes + "m";
				} else {
					Text.text = "< 1m";
				}
			} else {
				// A ready chest becomes clickable only when GameStats.GetFight() is above 1;
				// otherwise it stays idle with its collider off.
				if (GameStats.GetFight () > 1) {
					GetComponent<Collider> ().enabled = true;
					Anim.SetTrigger ("Jump");
				} else {
					GetComponent<Collider> ().enabled = false;
					Anim.SetTrigger ("Idle");
				}
				Text.text = string.Empty;
			}
		} else {
			GetComponent<Collider>().enabled = false;
			Anim.SetTrigger("Idle");
		}
	}
}
