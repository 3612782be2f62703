/*
 * Defines conversation pieces, each tied to a character, that become eligible once a player's
 * progress meets a serialized list of requirements. Named values are cached on first read in the
 * same way as the other scriptable enum types.
 */
using System.Collections.Generic;
using Framework;
using UnityEngine;

[CreateAssetMenu(fileName = "Conversation Piece Definition", menuName = "Scriptable Enum/Conversation Piece Definition")]
public class ConversationPieceDefinition : ScriptableEnum
{
    protected static ConversationPieceDefinition[] __allConversationPieceDefinitions;
    public static new ConversationPieceDefinition[] AllConversationPieceDefinitions
    {
        get
        {
            if (__allConversationPieceDefinitions == null)
            {
                __allConversationPieceDefinitions = ScriptableEnum.GetValues<ConversationPieceDefinition>();
            }
            return __allConversationPieceDefinitions;
        }
    }
    protected static ConversationPieceDefinition __prudenceSabotage;
    public static ConversationPieceDefinition PrudenceSabotage
    {
        get
        {
            if (__prudenceSabotage == null)
            {
                __prudenceSabotage = ScriptableEnum.GetValue<ConversationPieceDefinition>("PrudenceSabotage");
            }
            return __prudenceSabotage;
        }
    }

    [SerializeReference, EditableReference]
    public List<StoryletRequirement> requirements = new List<StoryletRequirement>();
    public CharacterDefinition character;

    public bool AreRequirementsMet(PlayerProgress progress)
    {
        // A piece already recorded in shownConversationPieces is never eligible again, whatever
        // its requirements say.
        if (progress.shownConversationPieces.Contains(this))
        {
            return false;
        }
        foreach (StoryletRequirement requirement in requirements)
        {
            // Null entries are skipped and count as met. The loop stops at the first failing
            // requirement, so later IsMet calls are not made, and an empty list passes.
            if (requirement != null && !requirement.IsMet(progress))
            {
                return false;
            }
        }
        return true;
    }
}
