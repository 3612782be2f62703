/*
 * Converts a ColorType into a Unity Color through a fixed switch with one case per listed value.
 */
using UnityEngine;

public static class ColorTypeExtension
{
	public static Color ToUnityColor(this ColorType colorType)
	{
		switch (colorType)
		{
			case ColorType.Blue: return Color.blue;
			case ColorType.Green: return Color.green;
			case ColorType.Pink: return Color.pink;
			case ColorType.Purple: return Color.purple;
			case ColorType.Red: return Color.red;
			case ColorType.Yellow: return Color.yellow;
			case ColorType.Orange: return Color.orange;
			case ColorType.Black: return Color.black;
			case ColorType.White: return Color.white;
			case ColorType.Grey: return Color.grey;
			// Brown uses the burlywood tone.
			case ColorType.Brown: return Color.burlywood;
			// Unlisted values log a warning and return magenta, so the missing case is noticed
			// instead of throwing.
			default: Debug.LogWarning("Unsure what color this is"); return Color.magenta;
		}
	}
}
