/// <summary>
/// Sorting layer IDs as constants, mirrored by the SortingLayerName enum.
/// </summary>
public static class SortingLayer
{
	public const int Default = 0;
	public const int UIParticles = -1540003007;
}

public enum SortingLayerName
{
	Default = 0,
	UIParticles = -1540003007,
}
