using UnityEngine;

/// <summary>
/// Shows the tier name of one achievement from its progress count alone; claimed buttons play no
/// part here.
/// </summary>
public class NameAchieve : MonoBehaviour {
	private Achievements Achive;
	public AchieveObject Achieve;

	// Use this for initialization
	void Start () 
	{
		Achive = Achieve.Achive;
		Call ();
		MenuAgregator.CallAchieveEvent += Call;

	}

	void OnDestroy ()
	{
		MenuAgregator.CallAchieveEvent -= Call;
	}
	
	void Call ()
	{
		// Names follow the thresholds: under Count[0] gives Name[0], under Count[1] gives Name[1],
		// and anything else gives Name[2]. Count[2] is never read, so each Name array needs three
		// entries.
		switch (Achive)
		{
		case Achievements.KillNEnemies:
			if (GameStats.GetAchieveKill () < AchieveInformation.KillNEnemiesCount [0])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.KillNEnemiesName[0];
				
			}
			else if (GameStats.GetAchieveKill () < AchieveInformation.KillNEnemiesCount [1])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.KillNEnemiesName[1];
				
			}
			else if (GameStats.GetAchieveKill () >= AchieveInformation.KillNEnemiesCount [1])
			{
				
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.KillNEnemiesName[2];
				
			}
			break;
		case Achievements.DestroyNBuildings:
			if (GameStats.GetAchieveDestroy () < AchieveInformation.DestroyNBuildingsCount [0])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.DestroyNBuildingsName[0];
				
			}
			else if (GameStats.GetAchieveDestroy () < AchieveInformation.DestroyNBuildingsCount [1])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.DestroyNBuildingsName[1];
				
			}
			else if (GameStats.GetAchieveDestroy () >= AchieveInformation.DestroyNBuildingsCount [1])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.DestroyNBuildingsName[2];
				
			}
			break;
		case Achievements.CastNSpells:
			if (GameStats.GetAchieveSpells () < AchieveInformation.CastNSpellsCount [0])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.CastNSpellsName[0];
				
			}
			else if (GameStats.GetAchieveSpells () < AchieveInformation.CastNSpellsCount [1])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.CastNSpellsName[1];
				
			}
			else if (GameStats.GetAchieveSpells () >= AchieveInformation.CastNSpellsCount [1])
			{
				
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.CastNSpellsName[2];
				
			}
			break;
		case Achievements.SummonNCreatures:
			if (GameStats.GetAchieveSummon () < AchieveInformation.SummonNCreaturesCount [0])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.SummonNCreaturesName[0];
				
			}
			else if (GameStats.GetAchieveSummon () < AchieveInformation.SummonNCreaturesCount [1])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.SummonNCreaturesName[1];
				
			}
			else if (GameStats.GetAchieveSummon () >= AchieveInformation.SummonNCreaturesCount [1])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.SummonNCreaturesName[2];
				
			}
			break;
		case Achievements.EarnNSilver:
			if (GameStats.GetAchieveSilver () < AchieveInformation.EarnNSilverCount [0])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.EarnNSilverName[0];
				
			}
			else if (GameStats.GetAchieveSilver () < AchieveInformation.EarnNSilverCount [1])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.EarnNSilverName[1];
				
			}
			else if (GameStats.GetAchieveSilver () >= AchieveInformation.EarnNSilverCount [1])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.EarnNSilverName[2];
				
			}
			break;
		case Achievements.EarnNGold:
			if (GameStats.GetAchieveGold () < AchieveInformation.EarnNGoldCount [0])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.EarnNGoldName[0];
				
			}
			else if (GameStats.GetAchieveGold () < AchieveInformation.EarnNGoldCount [1])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.EarnNGoldName[1];
				
			}
			else if (GameStats.GetAchieveGold () >= AchieveInformation.EarnNGoldCount [1])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.EarnNGoldName[2];
				
			}
			break;
		case Achievements.WinNTimesWithoutASingleLose:
			if (GameStats.GetAchieveOnlyWin () < AchieveInformation.WinNTimesWithoutASingleLoseCount [0])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.WinNTimesWithoutASingleLoseName[0];
				
			}
			else if (GameStats.GetAchieveOnlyWin () < AchieveInformation.WinNTimesWithoutASingleLoseCount [1])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.WinNTimesWithoutASingleLoseName[1];
				
			}
			else if (GameStats.GetAchieveOnlyWin () >= AchieveInformation.WinNTimesWithoutASingleLoseCount [1])
			{

				gameObject.GetComponent<UILabel> ().text = AchieveInformation.WinNTimesWithoutASingleLoseName[2];
				
			}
			break;
		// Any other achievement kind falls back to the kill name set.
		default:
			if (GameStats.GetAchieveKill () < AchieveInformation.KillNEnemiesCount [0])
			{
				
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.KillNEnemiesName[0];
				
			}
			else if (GameStats.GetAchieveKill () < AchieveInformation.KillNEnemiesCount [1])
			{
				
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.KillNEnemiesName[1];
				
			}
			else if (GameStats.GetAchieveKill () >= AchieveInformation.KillNEnemiesCount [1])
			{
				
				gameObject.GetComponent<UILabel> ().text = AchieveInformation.KillNEnemiesName[2];
				
			}
			break;
		}
	}
	
}
