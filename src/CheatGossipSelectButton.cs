/*
 * Button whose Click passes its assigned gossip report to any OnClicked subscribers.
 */
using System;
using TMPro;
using UnityEngine;

public class CheatGossipSelectButton : MonoBehaviour
{
    public TextMeshProUGUI text;

    public GossipReportDefinition report;

    public Action<GossipReportDefinition> OnClicked;

    public void Click()
    {
        OnClicked?.Invoke(report);
    }
}
