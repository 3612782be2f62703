/// <summary>
/// Three comparison modes with fixed explicit values from 0 to 2.
/// </summary>
public enum ComparisonType
{
	AtLeast = 0,
	Exactly = 1,
	AtMost = 2,
}
