/// <summary>
/// The result of the last battle that the menus read: lose is true when it was lost.
/// </summary>
public static class WinLabel {
	public static bool lose;
}
