/*
 * Fills one history entry from a completed quest's state, using the placeholder texture when there
 * is no thumbnail, and reports clicks through OnClicked with the quest's index.
 */
using System;
using Framework;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DressHistoryItemUI : MonoBehaviour
{
    public RawImage thumbnail;
    public Texture2D placeholderTexture;
    public TextMeshProUGUI title;
    public TextMeshProUGUI description;
    public Button button;

    public Action<int> OnClicked;

    public void Setup(int questIndex, QuestState qs)
    {
        thumbnail.texture = qs.thumbnailTex != null ? qs.thumbnailTex : placeholderTexture;
        title.text = qs.questDefinition.PrettyName;
        description.text = SingletonBehaviour<GameManager>.Instance.GetQuestSummary(qs.questDefinition);

        // OnClicked is read at click time, so it can be assigned after Setup; each Setup call adds
        // another listener, so a second call would fire OnClicked twice per click.
        button.onClick.AddListener(() => { OnClicked?.Invoke(questIndex); });
    }
}
