/*
 * Keeps a UILabel on the same object showing the battle count stored in GameStats, rebuilding the
 * text after every change by putting the count in place of X in the translated template.
 */
using UnityEngine;

public class AvailableBattles : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so the last instance to awaken is the one other code reaches.
	/// </summary>
	public static AvailableBattles instance;
	string str;

	void Awake () {
		instance = this;
	}

	void Start () {
		str = Words.GetWords ("Available X battles");
		str = str.Replace ("X",GameStats.GetBattles()+"");
		gameObject.GetComponent<UILabel> ().text=str;
	}
	public void RemoveBattles(float number)
	{

		// No lower bound is applied here: removing 5 from 2 stores -3.
		GameStats.SetBattles (GameStats.GetBattles () - number);
		str = Words.GetWords ("Available X battles");
		str = str.Replace ("X",GameStats.GetBattles()+"");
		gameObject.GetComponent<UILabel> ().text=str;
	}
	public void AddBattles(float number)
	{
		
		GameStats.SetBattles (GameStats.GetBattles () + number);
		str = Words.GetWords ("Available X battles");
		str = str.Replace ("X",GameStats.GetBattles()+"");
		gameObject.GetComponent<UILabel> ().text=str;
	
	}
	public void Review()
	{
		str = Words.GetWords ("Available X battles");
		str = str.Replace ("X",GameStats.GetBattles()+"");
		gameObject.GetComponent<UILabel> ().text=str;
	}

	public void SetBattles(float number)
	{
		GameStats.SetBattles (number);
		str = Words.GetWords ("Available X battles");
		str = str.Replace ("X",GameStats.GetBattles()+"");
		gameObject.GetComponent<UILabel> ().text=str;
	}
}
