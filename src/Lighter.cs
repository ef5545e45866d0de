/// <summary>
/// The menu button that a GreenLight blinks on.
/// </summary>
public enum Lighter {
	Spells,
	Shop,
	OtherMenu,
	Battle
}
