/// <summary>
/// Story flags with fixed explicit values from 0 to 6.
/// </summary>
public enum StoryFlag
{
	FundraiserHappened = 0,
	MetEdith = 1,
	EdithPerformanceHappened = 2,
	CatEvictionTabled = 3,
	VivianGarlic = 4,
	AliceEmporium = 5,
	DorothyTheory = 6,
}
