/*
 * Storylet requirements test a PlayerProgress record against one condition each. The conditions
 * are a quest's recorded outcome, whether a commission for a quest is active, whether an item is
 * unlocked, or whether a gossip report or conversation piece has been shown. Each IsMet only reads
 * progress and returns false when its referenced asset is unassigned. The exception is
 * HasSeenStoryletRequirement with invert set, which then returns true.
 */
using System.Linq;
using UnityEngine;

[System.Serializable]
public abstract class StoryletRequirement
{
	public abstract bool IsMet(PlayerProgress progress);
}

[System.Serializable]
public class QuestOutcomeRequirement : StoryletRequirement
{
	public QuestDefinition quest;

	public enum ComparisonType { AtLeast, Exactly, AtMost }
	public ComparisonType comparison;

	// NotStarted means there is no record in progress.questStates for this quest; outcome is ignored.
	public QuestDefinition.QuestOutcome outcome = QuestDefinition.QuestOutcome.Succeeded;

	public override bool IsMet(PlayerProgress progress)
	{
		if (quest == null) return false;
		QuestState state = progress.GetQuestState(quest);
		// NotStarted is matched only by the absence of a record, and comparison is ignored.
		if (outcome == QuestDefinition.QuestOutcome.NotStarted)
			return state == null;
		if (state == null) return false;
		switch (comparison)
		{
			// Comparisons use the enum's underlying values, so AtLeast passes for every outcome
			// declared at or after the target in QuestOutcome.
			case ComparisonType.AtLeast: return state.outcome >= outcome;
			case ComparisonType.Exactly: return state.outcome == outcome;
			case ComparisonType.AtMost: return state.outcome <= outcome;
			default: return false;
		}
	}
}

[System.Serializable]
public class ActiveQuestRequirement : StoryletRequirement
{
	public QuestDefinition quest;

	public override bool IsMet(PlayerProgress progress)
	{
		if (quest == null) return false;
		// Only active commissions are searched, matched by their quest definition.
		return progress.activeCommissions.Any(c => c.questDefinition == quest);
	}
}

[System.Serializable]
public class ItemUnlockedRequirement : StoryletRequirement
{
	public enum ItemType { Fabric, Pattern, Accessory }

	public ItemType itemType;
	public Fabric fabric;
	public GarmentComponent pattern;
	public AccessoryDefinition accessory;

	public override bool IsMet(PlayerProgress progress)
	{
		// Only the field matching itemType is read; the other item fields are ignored.
		return itemType switch
		{
			ItemType.Fabric => fabric != null && progress.unlockedFabrics.Contains(fabric),
			ItemType.Pattern => pattern != null && progress.unlockedPatterns.Contains(pattern),
			ItemType.Accessory => accessory != null && progress.unlockedAccessories.Contains(accessory),
			_ => false,
		};
	}
}

[System.Serializable]
public class HasSeenStoryletRequirement : StoryletRequirement
{
	public enum StoryletType { GossipReport, ConversationPiece }

	public StoryletType storyType;
	public ConversationPieceDefinition conversationPiece;
	public GossipReportDefinition gossipReport;
	public bool invert;

	public override bool IsMet(PlayerProgress progress)
	{
		bool seen = storyType switch
		{
			StoryletType.GossipReport => gossipReport != null && progress.shownGossipReports.Contains(gossipReport),
			StoryletType.ConversationPiece => conversationPiece != null && progress.shownConversationPieces.Contains(conversationPiece),
			_ => false,
		};
		// invert turns this into a not-yet-seen check.
		return invert ? !seen : seen;
	}
}
