/*
 * Inspector-authored asset holding a campaign's main and side quest lists plus two quest-outcome
 * conditions checked against player progress.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Campaign", menuName = "Scriptable Enum/Campaign")]
public class CampaignDefinition : ScriptableObject
{
    public List<QuestDefinition> quests;
    public List<QuestDefinition> sideQuests;
    public QuestOutcomeRequirement giftingUnlockRequirement;

    public QuestOutcomeRequirement nonCommissionRequirement;
}
