/// <summary>
/// Story variable keys with fixed explicit values from 0 to 5.
/// </summary>
public enum StoryVariable
{
	BookLady = 0,
	PoeticStanza1 = 1,
	PoeticStanza2 = 2,
	PoeticStanza3 = 3,
	PlayerBookPreference = 4,
	CatFoodPreference = 5,
}
