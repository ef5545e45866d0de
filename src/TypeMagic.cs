/// <summary>
/// How a spell card is cast; Magic.Create and BotMagicClass.Create pick their path from it.
/// </summary>
public enum TypeMagic {
	GoodCast,
	BadCast,
	GoodMagicOnEarth,
	BadMagicOnEarth,
	CharacterOnEarth,
	Cast
}
