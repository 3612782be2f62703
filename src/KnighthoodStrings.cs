/// <summary>
/// The knighthood letter. KnighthoodScene looks each key up in the Tutorial table, with the English
/// here as the fallback, and lays the letter out one paragraph per line with the bullets indented.
/// </summary>
public static class KnighthoodStrings
{
    /// <summary>
    /// Hint is prefixed to the third argument of every template below, followed by a short note on
    /// where that piece sits in the letter, so each entry carries the same shared context plus its
    /// own position.
    /// </summary>
    const string Hint = "Knighthood letter sent to the player once every commission is done.";

    /// <summary>
    /// Keys all share the "Knighthood/" prefix and differ only in the part after the slash, so
    /// renaming one means changing the matching table entry as well.
    /// </summary>
    public static readonly UiTemplate Greeting = new UiTemplate("Knighthood/Greeting",
        "To the Dressmaker of the workshop on the square,", Hint + " Opening line.");
    public static readonly UiTemplate Body1 = new UiTemplate("Knighthood/Body1",
        "Word of your work has travelled far beyond your shop door. Gowns from your table have been worn at weddings, balls and council halls, and not one of them has gone unremarked.",
        Hint + " First paragraph.");
    /// <summary>
    /// The English ends with a colon because it introduces the Bullets list that follows.
    /// </summary>
    public static readonly UiTemplate Body2 = new UiTemplate("Knighthood/Body2",
        "In recognition of your service, the Crown is pleased to name you a Knight of the Needle. The honour brings with it:",
        Hint + " Leads into the list of privileges below.");
    /// <summary>
    /// Bullets is an array rather than three fields. Its keys run Bullet1 to Bullet3 in array
    /// order, so an added item should continue that numbering.
    /// </summary>
    public static readonly UiTemplate[] Bullets =
    {
        new UiTemplate("Knighthood/Bullet1", "A seat at the spring and winter courts", Hint + " List item."),
        new UiTemplate("Knighthood/Bullet2", "The right to hang the royal crest above your door", Hint + " List item."),
        new UiTemplate("Knighthood/Bullet3", "A yearly allowance of silk and thread from the royal stores", Hint + " List item."),
    };
    /// <summary>
    /// Body3 and Body4 close the letter after the list, and Signoff and Signature end it.
    /// </summary>
    public static readonly UiTemplate Body3 = new UiTemplate("Knighthood/Body3",
        "One task remains before the accolade is given: the Crown asks for a gown of your own design, to be worn on the day of the ceremony.",
        Hint + " Introduces the final commission.");
    public static readonly UiTemplate Body4 = new UiTemplate("Knighthood/Body4",
        "Take the time you need. We trust it will be your finest work yet.", Hint + " Last paragraph.");
    public static readonly UiTemplate Signoff = new UiTemplate("Knighthood/Signoff",
        "With admiration and gratitude,", Hint + " Closing line above the signature.");
    public static readonly UiTemplate Signature = new UiTemplate("Knighthood/Signature",
        "The Office of the Royal Household", Hint + " Signature.");
}
