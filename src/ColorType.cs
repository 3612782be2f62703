/// <summary>
/// Named colors, each with a fixed explicit integer value from 0 to 10.
/// </summary>
public enum ColorType
{
	Blue = 0,
	Green = 1,
	Pink = 2,
	Purple = 3,
	Red = 4,
	Yellow = 5,
	Orange = 6,
	Black = 7,
	White = 8,
	Grey = 9,
	Brown = 10,
}
