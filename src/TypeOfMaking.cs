/// <summary>
/// What brought a character into the battle: a spell, or a building that spawns it.
/// </summary>
public enum TypeOfMaking {
	Magic,
	Building
}
