/*
 * Fills eight RatingInform rows from TopPlayersStats. Each league reads its own block of eight
 * entries. When the league handled is the player's own MyLeague, it also picks a random opponent
 * index into the static NumberOfEnemy, based on the player's position in that block. delay runs
 * from Start when TopPlayers is set, and again each time MenuAgregator.CallLeagueEvent fires while
 * the object is enabled. Rows are filled only when TopPlayers is true, but the opponent pick does
 * not depend on TopPlayers.
 */
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class TableRatingInformation : MonoBehaviour {
	/// <summary>
	/// The fill loops write slots 0 to 7, so all eight entries need to be assigned.
	/// </summary>
	public RatingInform[] RatingInfo = new RatingInform[8];
	/// <summary>
	/// Shared by every instance. It changes only when the player is found at positions 3 to 7 of
	/// their league block; otherwise it keeps its previous value.
	/// </summary>
	public static int NumberOfEnemy=0;
	public bool TopPlayers;
	/// <summary>
	/// Read by Start for the first fill and compared in delay to decide whether to pick an
	/// opponent, so it must be set before this Start runs.
	/// </summary>
	public  static Leagues MyLeague;

	void Start () {
		// Instances without TopPlayers skip this first call and only react to league events.
		if(TopPlayers){
			// The first fill uses the player's league. Later fills come from the league event
			// subscribed in OnEnable.
			delay(MyLeague);
		}
	}
	
	/// <summary>
	/// Paired with OnDisable, so a disabled or destroyed instance is not left subscribed to the
	/// event.
	/// </summary>
	void OnEnable(){
		MenuAgregator.CallLeagueEvent+=delay;
	}
	
	void OnDisable(){
		MenuAgregator.CallLeagueEvent-=delay;
	}

	public void delay(Leagues League){
		if(TopPlayers){
			// Block offsets are Herbs 0–7, Stone 8–15, Bronze 16–23, Silver 24–31, Gold 32–39 and
			// Diamond 40–47. Any other league leaves the rows unchanged.
			if(League==Leagues.Herbs){
				for(int i=0;i<8;i++){
					RatingInfo[i].Review(TopPlayersStats.GetName(i),TopPlayersStats.GetRating(i),TopPlayersStats.GetSex(i),
					                     TopPlayersStats.GetSide(i),TopPlayersStats.GetPlace(i),TopPlayersStats.GetUID(i),TopPlayersStats.GetFlags(i));
					RatingInfo[i].number=i;
				}
			}
			else if(League==Leagues.Stone){
				for(int i=0;i<8;i++){
					RatingInfo[i].Review(TopPlayersStats.GetName(i+8),TopPlayersStats.GetRating(i+8),TopPlayersStats.GetSex(i+8),
					                     TopPlayersStats.GetSide(i+8),TopPlayersStats.GetPlace(i+8),TopPlayersStats.GetUID(i+8),TopPlayersStats.GetFlags(i+8));
					// number stores the absolute stats index rather than the row position; for
					// example, row 2 in Stone gets 10.
					RatingInfo[i].number=i+8;
				}
			}
			else if (League == Leagues.Bronze) {
				for(int i=0;i<8;i++){
					RatingInfo[i].Review(TopPlayersStats.GetName(i+16),TopPlayersStats.GetRating(i+16),TopPlayersStats.GetSex(i+16),
					                     TopPlayersStats.GetSide(i+16),TopPlayersStats.GetPlace(i+16),TopPlayersStats.GetUID(i+16),TopPlayersStats.GetFlags(i+16));
					RatingInfo[i].number=i+16;
				}
			}
			else if (League == Leagues.Silver) {
				for(int i=0;i<8;i++){
					RatingInfo[i].Review(TopPlayersStats.GetName(i+24),TopPlayersStats.GetRating(i+24),TopPlayersStats.GetSex(i+24),
					                     TopPlayersStats.GetSide(i+24),TopPlayersStats.GetPlace(i+24),TopPlayersStats.GetUID(i+24),TopPlayersStats.GetFlags(i+24));
					RatingInfo[i].number=i+24;
				}
			}
			else if (League == Leagues.Gold) {
				for(int i=0;i<8;i++){
					RatingInfo[i].Review(TopPlayersStats.GetName(i+32),TopPlayersStats.GetRating(i+32),TopPlayersStats.GetSex(i+32),
					                     TopPlayersStats.GetSide(i+32),TopPlayersStats.GetPlace(i+32),TopPlayersStats.GetUID(i+32),TopPlayersStats.GetFlags(i+32));
					RatingInfo[i].number=i+32;
				}
			}
			else if (League == Leagues.Diamond) {
				for(int i=0;i<8;i++){
					RatingInfo[i].Review(TopPlayersStats.GetName(i+40),TopPlayersStats.GetRating(i+40),TopPlayersStats.GetSex(i+40),
					                     TopPlayersStats.GetSide(i+40),TopPlayersStats.GetPlace(i+40),TopPlayersStats.GetUID(i+40),TopPlayersStats.GetFlags(i+40));
					RatingInfo[i].number=i+40;
				}
			}

		}
		// Runs whether or not TopPlayers is set, but only for the player's own league.
		if(League==MyLeague){
			if(League==Leagues.Herbs){	
				for (int i = 0; i < 8; i++) {
					
					// The player is found by matching UIDs across the block. Positions 0 to 2 fall
					// through without setting NumberOfEnemy.
					if (TopPlayersStats.GetUID(i) == GameStats.GetUID()) {
						if (i == 3) {
							// Integer Random.Range excludes the upper bound, so this yields 4 to
							// 7, i.e. any position below the player's.
							NumberOfEnemy = UnityEngine.Random.Range (4, 8);
						} else  if (i == 4) {
							// The coin picks a side first, so candidates are not equally likely:
							// place 3 has a one-in-two chance, and 5, 6 and 7 have one in six
							// each.
							int coin = UnityEngine.Random.Range (0, 2);
							int place;
							if (coin == 0) {
								place = 3;
							} else {
								place = UnityEngine.Random.Range (5, 8);
							}
							NumberOfEnemy = place;
						} else if (i == 5) {
							// Gives 3–4 or 6–7, each side half the time. Every branch yields a
							// place from 3 to 7 that is never the player's own.
							int coin = UnityEngine.Random.Range (0, 2);
							
							int place;
							if (coin == 0) {
								place = UnityEngine.Random.Range (3, 5);
							} else {
								place = UnityEngine.Random.Range (6, 8);
							}
							NumberOfEnemy = place;
						} else if (i == 6) {
							// Gives 3–5 or 7.
							int coin = UnityEngine.Random.Range (0, 2);
							int place;
							if (coin == 0) {
								place = UnityEngine.Random.Range (3, 6);
							} else {
								place = 7;
							}
							NumberOfEnemy = place;
							
						} else if (i == 7) {
							// Gives 3 to 6.
							NumberOfEnemy = UnityEngine.Random.Range (3, 7);
							
						}
					}
				}
			}
			else if(League==Leagues.Stone){
				for (int i = 0; i < 8; i++) {
					if (TopPlayersStats.GetUID(i+8) == GameStats.GetUID()) {
						if (i == 3) {
							NumberOfEnemy = UnityEngine.Random.Range (4, 8);
						} else  if (i == 4) {
							int coin = UnityEngine.Random.Range (0, 2);
							int place;
							if (coin == 0) {
								place = 3;
							} else {
								place = UnityEngine.Random.Range (5, 8);
							}
							NumberOfEnemy = place;
						} else if (i == 5) {
							int coin = UnityEngine.Random.Range (0, 2);
							
							int place;
							if (coin == 0) {
								place = UnityEngine.Random.Range (3, 5);
							} else {
								place = UnityEngine.Random.Range (6, 8);
							}
							NumberOfEnemy = place;
						} else if (i == 6) {
							int coin = UnityEngine.Random.Range (0, 2);
							int place;
							if (coin == 0) {
								place = UnityEngine.Random.Range (3, 6);
							} else {
								place = 7;
							}
							NumberOfEnemy = place;
							
						} else if (i == 7) {
							NumberOfEnemy = UnityEngine.Random.Range (3, 7);
							
						}
						// Turns the block position into an absolute index. For example, a Stone
						// player at index 13 (i = 5) who draws 6 gets 14. The i > 2 guard keeps
						// the offset from being added to a value left over from an earlier call.
						if (i > 2) NumberOfEnemy+=8;
					}
				}
			}
			else if(League==Leagues.Bronze){
				for (int i = 0; i < 8; i++) {
					if (TopPlayersStats.GetUID(i+16) == GameStats.GetUID()) {
						if (i == 3) {
							NumberOfEnemy = UnityEngine.Random.Range (4, 8);
						} else  if (i == 4) {
							int coin = UnityEngine.Random.Range (0, 2);
							int place;
							if (coin == 0) {
								place = 3;
							} else {
								place = UnityEngine.Random.Range (5, 8);
							}
							NumberOfEnemy = place;
						} else if (i == 5) {
							int coin = UnityEngine.Random.Range (0, 2);
							
							int place;
							if (coin == 0) {
								place = UnityEngine.Random.Range (3, 5);
							} else {
								place = UnityEngine.Random.Range (6, 8);
							}
							NumberOfEnemy = place;
						} else if (i == 6) {
							int coin = UnityEngine.Random.Range (0, 2);
							int place;
							if (coin == 0) {
								place = UnityEngine.Random.Range (3, 6);
							} else {
								place = 7;
							}
							NumberOfEnemy = place;
							
						} else if (i == 7) {
							NumberOfEnemy = UnityEngine.Random.Range (3, 7);
							
						}
						if (i > 2) NumberOfEnemy+=16;
					}
				}
			}
			else if(League==Leagues.Silver){
				for (int i = 0; i < 8; i++) {
					if (TopPlayersStats.GetUID(i+24) == GameStats.GetUID()) {
						if (i == 3) {
							NumberOfEnemy = UnityEngine.Random.Range (4, 8);
						} else  if (i == 4) {
							int coin = UnityEngine.Random.Range (0, 2);
							int place;
							if (coin == 0) {
								place = 3;
							} else {
								place = UnityEngine.Random.Range (5, 8);
							}
							NumberOfEnemy = place;
						} else if (i == 5) {
							int coin = UnityEngine.Random.Range (0, 2);
							
							int place;
							if (coin == 0) {
								place = UnityEngine.Random.Range (3, 5);
							} else {
								place = UnityEngine.Random.Range (6, 8);
							}
							NumberOfEnemy = place;
						} else if (i == 6) {
							int coin = UnityEngine.Random.Range (0, 2);
							int place;
							if (coin == 0) {
								place = UnityEngine.Random.Range (3, 6);
							} else {
								place = 7;
							}
							NumberOfEnemy = place;
							
						} else if (i == 7) {
							NumberOfEnemy = UnityEngine.Random.Range (3, 7);
							
						}
						if (i > 2) NumberOfEnemy+=24;
					}
				}
			}
			else if(League==Leagues.Gold){
				for (int i = 0; i < 8; i++) {
					if (TopPlayersStats.GetUID(i+32) == GameStats.GetUID()) {
						if (i == 3) {
							NumberOfEnemy = UnityEngine.Random.Range (4, 8);
						} else  if (i == 4) {
							int coin = UnityEngine.Random.Range (0, 2);
							int place;
							if (coin == 0) {
								place = 3;
							} else {
								place = UnityEngine.Random.Range (5, 8);
							}
							NumberOfEnemy = place;
						} else if (i == 5) {
							int coin = UnityEngine.Random.Range (0, 2);
							
							int place;
							if (coin == 0) {
								place = UnityEngine.Random.Range (3, 5);
							} else {
								place = UnityEngine.Random.Range (6, 8);
							}
							NumberOfEnemy = place;
						} else if (i == 6) {
							int coin = UnityEngine.Random.Range (0, 2);
							int place;
							if (coin == 0) {
								place = UnityEngine.Random.Range (3, 6);
							} else {
								place = 7;
							}
							NumberOfEnemy = place;
							
						} else if (i == 7) {
							NumberOfEnemy = UnityEngine.Random.Range (3, 7);
							
						}
						if (i > 2) NumberOfEnemy+=32;
					}
				}
			}
			else if(League==Leagues.Diamond){
				for (int i = 0; i < 8; i++) {
					if (TopPlayersStats.GetUID(i+40) == GameStats.GetUID()) {
						if (i == 3) {
							NumberOfEnemy = UnityEngine.Random.Range (4, 8);
						} else  if (i == 4) {
							int coin = UnityEngine.Random.Range (0, 2);
							int place;
							if (coin == 0) {
								place = 3;
							} else {
								place = UnityEngine.Random.Range (5, 8);
							}
							NumberOfEnemy = place;
						} else if (i == 5) {
							int coin = UnityEngine.Random.Range (0, 2);
							
							int place;
							if (coin == 0) {
								place = UnityEngine.Random.Range (3, 5);
							} else {
								place = UnityEngine.Random.Range (6, 8);
							}
							NumberOfEnemy = place;
						} else if (i == 6) {
							int coin = UnityEngine.Random.Range (0, 2);
							int place;
							if (coin == 0) {
								place = UnityEngine.Random.Range (3, 6);
							} else {
								place = 7;
							}
							NumberOfEnemy = place;
							
						} else if (i == 7) {
							NumberOfEnemy = UnityEngine.Random.Range (3, 7);
							
						}
						// With the Diamond offset, results fall in 43 to 47.
						if (i > 2) NumberOfEnemy+=40;
					}
				}
			}


		}

	}
	
	
}
