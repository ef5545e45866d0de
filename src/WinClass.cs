using UnityEngine;

/// <summary>
/// Keeps the battle's score: each of Towns that falls gives the other side a star (Star the
/// player's, Star2 the opponent's), and the battle ends when a castle falls or BattleTime runs out.
/// Then the experience won is kept, the run of wins without a loss goes on or starts again, and
/// OnChangeButton shows the result.
/// </summary>
public class WinClass : MonoBehaviour {
	public static bool end;
	public static int Star;
	public static int Star2;
	public BuildingType[] Towns;
	public float BattleTime = 180;
	private bool[] fallen;
	private float time;

	void Awake() {
		end = false;
		Star = 0;
		Star2 = 0;
		fallen = new bool[Towns.Length];
	}

	void Update() {
		if (end) {
			return;
		}
		time += Time.deltaTime;
		bool over = time >= BattleTime;
		for (int i = 0; i < Towns.Length; i++) {
			CharacterStats cs = fallen[i] ? null : Towns[i].GetComponent<CharacterStats>();
			if (!fallen[i] && cs.StateOfCharacter == StateOfCharacter.Death) {
				fallen[i] = true;
				bool you = Towns[i].Side != GameStats.GetSide();
				if (you) {
					Star++;
				} else {
					Star2++;
				}
				MenuAgregator.CallStarVoid(you);
				over |= cs.Name == "Castle";
			}
		}
		if (over) {
			End();
		}
	}

	void End() {
		end = true;
		WinLabel.lose = Star < Star2;
		GameStats.SetExperience(GameStats.GetExperience() + (Star > Star2 ? Level.WinExperience : Level.LoseExperience)[GameStats.GetLevel()]);
		if (Star > Star2) {
			GameStats.SetAchieveOnlyWin(GameStats.GetAchieveOnlyWin() + 1);
			int n = System.Array.IndexOf(AchieveInformation.WinNTimesWithoutASingleLoseCount, GameStats.GetAchieveOnlyWin());
			if (n >= 0) {
				MenuAgregator.CallAchievementVoid(AchieveInformation.WinNTimesWithoutASingleLoseName[n]);
			}
		} else if (WinLabel.lose) {
			GameStats.SetAchieveOnlyWin(0);
		}
		EventAgregator.ChangeButton(Star, Star2);
	}

	/// <summary>
	/// Once the result has been shown and the battle is left, the level rises with the experience
	/// kept, through the same thresholds that set the bots' levels.
	/// </summary>
	void OnDestroy() {
		while (GameStats.GetLevel() < NickName.RatingForLevel.Length && GameStats.GetExperience() >= NickName.RatingForLevel[GameStats.GetLevel()]) {
			GameStats.SetLevel(GameStats.GetLevel() + 1);
		}
	}
}
