/// <summary>
/// Fixed build settings kept as static fields: bundle and store identifiers, platform, payment,
/// build type, the language list and three flags.
/// </summary>
public static class BuildParamsInside {
	public static string bundle = "com.example.game";
	public static string innerID = "ios.000000.app-store";
	public static string platform = "ios";
	public static string payment = "app-store";
	public static string build_type = "release";
	public static string[] language = new string[] { "en" };
	public static bool unlock = false;
	public static bool hasBanner = true;
	public static bool _loaded = true;
}
