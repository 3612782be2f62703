/*
 * Defines dialogue storylets that link a character to a yarnNodeName string. Eligibility is
 * decided from player progress by the same rules as conversation pieces, but checked against
 * shownDialogueStorylets.
 */
using System.Collections.Generic;
using Framework;
using UnityEngine;

[CreateAssetMenu(fileName = "Dialogue Storylet Definition", menuName = "Scriptable Enum/Dialogue Storylet Definition")]
public class DialogueStoryletDefinition : ScriptableEnum
{
    protected static DialogueStoryletDefinition[] __allDialogueStoryletDefinitions;
    public static new DialogueStoryletDefinition[] AllDialogueStoryletDefinitions
    {
        get
        {
            if (__allDialogueStoryletDefinitions == null)
            {
                __allDialogueStoryletDefinitions = ScriptableEnum.GetValues<DialogueStoryletDefinition>();
            }
            return __allDialogueStoryletDefinitions;
        }
    }

    [SerializeReference, EditableReference]
    public List<StoryletRequirement> requirements = new List<StoryletRequirement>();
    public CharacterDefinition character;
    public string yarnNodeName;

    /// <summary>
    /// Returns false if this storylet was already shown or if any non-null requirement is unmet.
    /// For example, with two requirements where the first is unmet, it returns false without
    /// calling the second.
    /// </summary>
    public bool AreRequirementsMet(PlayerProgress progress)
    {
        if (progress.shownDialogueStorylets.Contains(this))
        {
            return false;
        }
        foreach (StoryletRequirement requirement in requirements)
        {
            if (requirement != null && !requirement.IsMet(progress))
            {
                return false;
            }
        }
        return true;
    }
}
