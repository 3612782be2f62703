/// <summary>
/// Tag names as string constants matching Unity's built-in tags, so call sites avoid literal tag
/// strings.
/// </summary>
public static class Tag
{
	public const string Untagged = "Untagged";
	public const string Respawn = "Respawn";
	public const string Finish = "Finish";
	public const string EditorOnly = "EditorOnly";
	public const string MainCamera = "MainCamera";
	public const string Player = "Player";
	public const string GameController = "GameController";
}
