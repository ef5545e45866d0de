/*
 * Runs a battle cooldown on server time. Timer fetches the time from SelectAPI.url + Url into
 * deltaDT. Update compares it with the cooldown end stored through GameStats, and on expiry starts
 * a new cooldown of Hours and calls SetBattles(5).
 */
using UnityEngine;
using System;
using System.Collections;

public class TimerForCooldown : MonoBehaviour {
    public UILabel Text;

    private DateTime DT;
    private DateTime nowDT;
    private TimeSpan TS;
	public DateTime deltaDT;
	public float Hours = 2f;
    public string Url = "/api/v2_0/time";

    private bool Ready = true;
	
	public static bool serverTimeReceived = false;
	/// <summary>
	/// NonSerialized keeps the inspector from saving a different value, so this stays at 10
	/// seconds.
	/// </summary>
	[NonSerialized]
	public float maxLoadTime = 10f;

	void Awake() {
		// The flag is reset here because static fields outlive scene loads; FirstStart runs only
		// after the first successful fetch.
		serverTimeReceived = false;
		StartCoroutine(Timer());
	}
	
	private void FirstStart() {
        if (PlayerPrefs.GetInt("FirstTime") == 0)
        {
            nowDT = deltaDT;
            GameStats.SetBattleCoolDown(nowDT.ToString());
            PlayerPrefs.SetInt("FirstTime", 1);
        }
        DT = DateTime.Parse(GameStats.GetBattleCoolDown());
        TS = DT.Subtract(nowDT);
    }

    public bool GetReady()
    {
        return Ready;
    }
	private IEnumerator Timer()
	{
		float timer = 0f;
		bool failed = false;
		
		WWW download = new WWW(SelectAPI.url + Url);
		while (!download.isDone) {
			// A request that times out is disposed and not retried; an error retries after 10
			// seconds, and a success polls again every 30 seconds.
			if (timer > maxLoadTime)
			{
				failed = true;
				break;
			}
			timer += Time.deltaTime;
			yield return null;
		}
		
		if (failed)
		{
			download.Dispose();
		}
		else if (!string.IsNullOrEmpty(download.error))
		{
			print( "Error downloading: " + download.error );
			yield return new WaitForSeconds(10f);
			StartCoroutine(Timer());
		}
		else
		{	
			// deltaDT changes only on each fetch, so the display moves in steps of about 30
			// seconds.
			deltaDT = System.Convert.ToDateTime(download.text);
			if(!serverTimeReceived) {
				serverTimeReceived = true;
				FirstStart ();
			}
			yield return new WaitForSeconds(30f);
			StartCoroutine(Timer());
		}
	}

    public void Init()
    {
        // For example, a server time of 12:00 with Hours at 2 gives an end time of 14:00, shown as
        // "1h 45m" at 13:15.
        DT = deltaDT.AddHours(Hours);
        GameStats.SetBattleCoolDown(DT.ToString());
    }

    public TimeSpan GetTS()
    {
        return TS;
    }

    void Update()
    {
		if(serverTimeReceived){
	        TS = DT.Subtract(deltaDT);
	        if (TS.Hours >= 1)
	        {
	            Text.text = TS.Hours + "h " + String.Format("{0:D2}",TS.Minutes) + "m";
	        }
	        else
	        {
	            if (TS.Minutes >= 1)
	            {
	                Text.text = TS.Minutes + "m";
	            }
	            else
	            {
	                Text.text = "< 1m";
	            }
	        }
	        Ready = DT.CompareTo(deltaDT) <= 0;

	        if (Ready)
	        {
				Debug.Log("To " + Ready);
	            Init();
	            AvailableBattles.instance.SetBattles(5);
	        }
		}
    }
}
