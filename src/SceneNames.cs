/// <summary>
/// Scene names as string constants, so scene loads avoid typing literal names.
/// </summary>
public static class SceneNames
{
	public const string Splash = "Splash";
	public const string LoadingScreen = "LoadingScreen";
	public const string TitleScreen = "TitleScreen";
	public const string NewGame = "NewGame";
	public const string PatternCutting = "PatternCutting";
}
