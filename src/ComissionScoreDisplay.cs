/*
 * Shows one progress row per active requirement of the current quest, scored against the given
 * dress. Rows are matched by requirement, all destroyed when the quest changes, and otherwise
 * updated in place, with missing rows created. The inventory panel is then pushed below the
 * resized layout.
 */
using System.Collections.Generic;
using System.Linq;
using Framework;
using UnityEngine;
using UnityEngine.UI;

public class ComissionScoreDisplay : MonoBehaviour
{
    [SerializeField] RequirementProgressDisplay scorePrefab;
    [SerializeField] Transform scoreHolder;
    [SerializeField] RectTransform inventoryRect;

    /// <summary>
    /// Quest the rows were last built for; a different quest triggers a full rebuild.
    /// </summary>
    private QuestDefinition _lastQuest;

    List<RequirementProgressDisplay> scores = new List<RequirementProgressDisplay>();
    public void Setup(QuestState questState, Dress dress, bool instant = false)
    {
        bool forceRegenerate = false;
        // When true, rows that already exist get the fixed second argument -5 instead of the
        // staggered value.
        bool streamScores = instant;

        QuestDefinition quest = questState.questDefinition;
        if (quest != _lastQuest)
        {
            forceRegenerate = true;
            _lastQuest = quest;
        }

        if (forceRegenerate)
        {
            foreach (RequirementProgressDisplay score in scores)
                score.gameObject.SmartDestroy();
            
            streamScores = true;
            scores.Clear();
        }
        
        float delay = 0f;
        foreach (QuestRequirement requirement in quest.ActiveRequirements(PlayerProgress.Current))
        {
            // Without a dress, every requirement shows a score of 0 and is not met.
            float newScore = dress != null ? requirement.GetCurrentScore(dress, quest) : 0;
            bool isMet = dress != null ? requirement.IsMet(dress, quest) : false;
            RequirementProgressDisplay display = scores.FirstOrDefault(s => s.requirement == requirement);
            if (display == null)
            {
                display = Instantiate(scorePrefab, scoreHolder);
                display.Setup(requirement);
                scores.Add(display);
                
                display.SetScore(newScore, -10, instant, isMet);
            }
            else
            {
                // The staggered value counts every earlier requirement, new or not: the third
                // requirement gets 2 × 0.5 = 1.
                display.SetScore(newScore, streamScores ? -5 : delay * 0.5f, instant, isMet);
            }
            
            delay += 1;
        }
        
        // we DO have to do this, so that we can get the height of the parent for moving down the inventory panel
        if (inventoryRect)
        {
            RectTransform parent = (RectTransform)transform.parent.parent;
            
            LayoutRebuilder.ForceRebuildLayoutImmediate(parent);
            // Example: a parent 200 high gives a top margin of 95 + 200 = 295.
            inventoryRect.SetTopMargin(95 + parent.GetLocalHeight());
        }
    }

    public void UpdateScores(bool instant)
    {
        // With no current quest, the existing rows are left as they are.
        if (PlayerProgress.Current.currentQuestState == null)
            return;
        
        Setup(PlayerProgress.Current.currentQuestState, GameManager.Instance.activeDress, instant);
    }
}
