/// <summary>
/// The six rating leagues, lowest first. The first goes by two names in the files.
/// </summary>
public enum Leagues {
	Wood,
	Herbs = Wood,
	Stone,
	Bronze,
	Silver,
	Gold,
	Diamond
}
