/// <summary>
/// Layer indices as integer constants so callers avoid hardcoded numbers; IgnoreRaycast is set to
/// -1 here.
/// </summary>
public static class Layer
{
	public const int Default = 0;
	public const int TransparentFX = 1;
	public const int IgnoreRaycast = -1;
	public const int Water = 4;
	public const int UI = 5;
	public const int Bounds = 6;
	public const int Cutout = 7;
	public const int Tool = 8;
	public const int Mannequin = 9;
	public const int IconRender = 10;
	public const int WorldSpaceUI = 11;
}

/// <summary>
/// Same names and values as Layer, as an enum for typed fields.
/// </summary>
public enum LayerName
{
	Default = 0,
	TransparentFX = 1,
	IgnoreRaycast = -1,
	Water = 4,
	UI = 5,
	Bounds = 6,
	Cutout = 7,
	Tool = 8,
	Mannequin = 9,
	IconRender = 10,
	WorldSpaceUI = 11,
}
