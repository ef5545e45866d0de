/// <summary>
/// The screen the player is on, for Escape. A new game starts on the Menu screen, so it comes
/// first and is the value EscapeStateClass starts with.
/// </summary>
public enum State {
	Menu,
	Gender,
	Name,
	Game,
	Pause,
	GameSettings,
	MainMenu,
	MenuSettings,
	TopPlayers,
	Base,
	Shop,
	Bank,
	CharacteristicInGame,
	CharacteristicInMenu,
	OpenChest,
	EndGame,
	AreYouSureGame,
	Default
}
