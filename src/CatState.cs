/// <summary>
/// Enumerates cat states, each pinned to an explicit integer value from 0 to 5.
/// </summary>
public enum CatState
{
	OnPerch = 0,
	Leaving = 1,
	Away = 2,
	Returning = 3,
	Sneaking = 4,
	Hissing = 5,
}
