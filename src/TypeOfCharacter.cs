/// <summary>
/// Whether a character is a unit, a building or magic.
/// </summary>
public enum TypeOfCharacter {
	Unit,
	Building,
	Magic
}
