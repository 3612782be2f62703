/*
 * List entry for one character that reports clicks through OnClicked. On Refresh, it shows a name,
 * an icon and a star rating taken from the player's progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ContactListPersonItem : MonoBehaviour
{
    public CharacterDefinition forCharacter;
    
    public Color starFillColor;
    public Color starEmptyColor;
    public Image icon;
    public TextMeshProUGUI nameText;
    public List<Image> stars;
    
    public Action<CharacterDefinition> OnClicked;
    
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(() => OnClicked?.Invoke(forCharacter));
        icon.sprite = forCharacter.sprite;
    }

    public void Refresh()
    {
        float relationship = PlayerProgress.Current.GetCharacterRelationship(forCharacter);
        // A character counts as met with any positive relationship, or while one of the active
        // commissions comes from them.
        bool hasMet = relationship > 0 || PlayerProgress.Current.activeCommissions.Any(q => q.questDefinition.questGiverCharacter == forCharacter);
        icon.color = hasMet ? Color.white : Color.black;
        
        nameText.text = hasMet ? forCharacter.PrettyName : "???";

        // Only the whole part fills stars: a relationship of 2.7 fills the first two.
        int fullStars = Mathf.FloorToInt(relationship);
        for (int i = 0; i < stars.Count; i++)
        {
            stars[i].color = i < fullStars ? starFillColor : starEmptyColor;
        }
    }
}
