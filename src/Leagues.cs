/// <summary>
/// The six leagues by rating; the first is called both Wood and Herbs.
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
