/// <summary>
/// Experience for a won or lost battle, indexed by player level 1..50 (index 0 unused).
/// </summary>
public static class Level {
	public static int[] WinExperience = new int[] {0,20,21,22,24,25,27,28,30,32,34,36,38,40,43,45,48,51,54,57,61,64,68,72,76,81,
		86,91,96,102,108,115,122,129,137,145,154,163,173,183,194,206,218,231,245,260,275,292,309,328,348};
	public static int[] LoseExperience = new int[] {0,5,5,6,6,6,7,7,8,8,8,9,10,10,11,11,12,13,14,14,15,16,17,18,19,20,
		22,23,24,26,27,29,30,32,34,36,38,41,43,46,48,52,54,58,61,65,69,73,77,82,87};
}
