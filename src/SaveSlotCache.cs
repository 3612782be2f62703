/*
 * Serializable summary of one save slot: player name, prestige, and thumbnail guid strings.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SaveSlotCache
{
    public string playerName;
    public float prestige;

    // guid strings
    public List<string> thumbnailGuids = new List<string>();
    public string lastDressThumbnailGuid;
}
