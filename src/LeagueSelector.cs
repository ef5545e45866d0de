/*
 * Moves a marker vertically to line up with a league's emblem: first the player's league at start,
 * then each league sent through MenuAgregator's CallLeagueEvent.
 */
using UnityEngine;

public class LeagueSelector : MonoBehaviour
{

	/// <summary>
	/// Indexed Wood 0, Stone 1, Bronze 2, Silver 3, Gold 4 and Diamond 5; all six must be assigned
	/// for every league to work.
	/// </summary>
	public Transform[] Emblems = new Transform[6];
	public float ScaleFactor = 1.2f;
	public float deviation  = -10;
	public static Leagues sel = Leagues.Wood;
	void Start () 
	{
		Selector(TableRatingInformation.MyLeague);
		MenuAgregator.CallLeagueEvent += Selector;

	}
	void OnDisable ()
	{
		// Removing the handler stops the static event from calling a disabled marker.
		MenuAgregator.CallLeagueEvent -= Selector;
	}
	void Selector (Leagues leagues)
	{
        // Only an empty array is guarded against; a shorter array throws for leagues beyond its
        // length.
        if (Emblems.Length > 0)
        {
            // Only y changes while x and z stay, so the marker slides along one column; for
            // example, Silver takes the height of Emblems[3]. Any league outside these six leaves
            // the marker in place.
            switch (leagues)
            {
                case Leagues.Wood:
                    {
                        transform.position = new Vector3(transform.position.x, Emblems[0].position.y, transform.position.z);

                    }
                    break;
                case Leagues.Stone:
                    {
                        transform.position = new Vector3(transform.position.x, Emblems[1].position.y, transform.position.z);
                    }
                    break;
                case Leagues.Bronze:
                    {
                        transform.position = new Vector3(transform.position.x, Emblems[2].position.y, transform.position.z);
                    }
                    break;
                case Leagues.Silver:
                    {
                        transform.position = new Vector3(transform.position.x, Emblems[3].position.y, transform.position.z);
                    }
                    break;
                case Leagues.Gold:
                    {
                        transform.position = new Vector3(transform.position.x, Emblems[4].position.y, transform.position.z);
                    }
                    break;
                case Leagues.Diamond:
                    {
                        transform.position = new Vector3(transform.position.x, Emblems[5].position.y, transform.position.z);
                    }
                    break;
            }
            
        }
	}
}
