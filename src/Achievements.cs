/// <summary>
/// The seven achievements, in the order of the achievement screens' switches.
/// </summary>
public enum Achievements {
	KillNEnemies,
	DestroyNBuildings,
	CastNSpells,
	SummonNCreatures,
	EarnNSilver,
	EarnNGold,
	WinNTimesWithoutASingleLose
}
