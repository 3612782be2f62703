/*
 * Writes the player's prestige level and rank title into one text field whenever the object is
 * enabled or UpdateText is called.
 */
using Framework;
using TMPro;
using UnityEngine;

public class PrestigeDisplaySidebar : SingletonBehaviour<PrestigeDisplaySidebar>
{
    public TextMeshProUGUI rankText;


    private void OnEnable()
    {
        UpdateText();
    }

    public void UpdateText()
    {
        rankText.text = LocalizedContent.Format(UiTemplates.RankLevel, PlayerProgress.Current.PrestigeLevel) + " - " + PlayerProgress.Current.GetRankTitle();
        print("Update text");
    }
}
