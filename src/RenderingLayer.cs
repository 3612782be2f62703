/// <summary>
/// Rendering layer indices as integer constants: the default, seven numbered light layers, then
/// outline, cross-out, edge-detection and highlight layers from 8 to 13.
/// </summary>
public static class RenderingLayer
{
	public const int Default = 0;
	public const int LightLayer1 = 1;
	public const int LightLayer2 = 2;
	public const int LightLayer3 = 3;
	public const int LightLayer4 = 4;
	public const int LightLayer5 = 5;
	public const int LightLayer6 = 6;
	public const int LightLayer7 = 7;
	public const int GrainAlignedOutline = 8;
	public const int GrainUnalignedOutline = 9;
	public const int CrossedOut = 10;
	public const int CutOutline = 11;
	public const int IgnoreEdgeDetection = 12;
	public const int Highlight = 13;
}
