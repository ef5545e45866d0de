/// <summary>
/// Tells a human player from a bot.
/// </summary>
public enum TypeOfPlayer {
	Player,
	Bot
}
