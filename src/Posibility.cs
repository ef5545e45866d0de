/// <summary>
/// What a unit does to its target: a healer picks friends.
/// </summary>
public enum Posibility {
	attack,
	heal
}
