/// <summary>
/// Icon kinds a hint can carry; None is 0, the default value.
/// </summary>
public enum HintIcon
{
	None = 0,
	KeyboardKey = 1,
	LeftMouse = 2,
	RightMouse = 3,
	MiddleMouse = 4,
}
