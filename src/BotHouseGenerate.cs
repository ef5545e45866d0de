using UnityEngine;

/// <summary>
/// Builds for the bot, as HouseGenerate does for the player: Generate puts Houses[number] on the
/// slot in isSelectedGo, on the side opposite the player's.
/// </summary>
public class BotHouseGenerate : MonoBehaviour {
	public static BotHouseGenerate instance;
	public GameObject isSelectedGo;
	public GameObject[] Houses;

	void Awake() {
		instance = this;
	}

	public void Generate(int group, int number) {
		HouseGenerate.Build(Houses[number], isSelectedGo, GameStats.GetSide() == "Light" ? "Dark" : "Light");
	}
}
