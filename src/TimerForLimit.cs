/*
 * Resets the stored "GoldLimit" counter to 0 once per Day days by the device clock, keeping the
 * next reset time under "Limit"; a missing entry defaults to now, so the first frame resets.
 */
using UnityEngine;
using System;

public class TimerForLimit : MonoBehaviour
{
	DateTime DT, nowDT;
	TimeSpan TS;
	public float Day = 1;
	bool Ready = true;
	void Start ()
	{
		nowDT = DateTime.Now;
		DT = DateTime.Parse(PlayerPrefs.GetString("Limit", nowDT.ToString()));
		TS = DT.Subtract (nowDT);
	}
	public bool GetReady ()
	{
		return Ready;
	}
	public void Init () {
		DT = DateTime.Now.AddDays(Day);
		PlayerPrefs.SetString ("Limit", DT.ToString ());
	}
	public TimeSpan GetTS ()
	{
		return TS;
	}
	void Update ()
	{
		TS = DT.Subtract (System.DateTime.Now);
		Ready = DT.CompareTo (System.DateTime.Now) <= 0;
		if (Ready) {
			Init();
			PlayerPrefs.SetInt("GoldLimit",0);
		}
	}
}
