/// <summary>
/// Static relay of the battle's events: the result at the end (the player's and the opponent's
/// stars) and the tutorial's steps, on which the bot builds.
/// </summary>
public static class EventAgregator {
	public delegate void ChangeButtonDelegate(int Star1, int Star2);
	public static event ChangeButtonDelegate OnChangeButton = delegate { };

	public delegate void TutorialBotDelegate(int NumberOfBuilding);
	public static event TutorialBotDelegate OnTutorialBot = delegate { };

	public static void ChangeButton(int Star1, int Star2) {
		OnChangeButton(Star1, Star2);
	}
	public static void TutorialBot(int NumberOfBuilding) {
		OnTutorialBot(NumberOfBuilding);
	}
}
