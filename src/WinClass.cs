/// <summary>
/// The battle's outcome so far: end once it is over, Star the player's stars and Star2 the
/// opponent's.
/// </summary>
public static class WinClass {
	public static bool end;
	public static int Star;
	public static int Star2;
}
