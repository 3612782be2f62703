/*
 * Describes a seam between two pattern panels as pairs of matching edges, given as vertex indices
 * into the panel's mannequin mesh, with serializable stitch state. SortEdges drops duplicate or
 * reversed edges and chains the rest into one continuous run. Edges that cannot join that run come
 * back in a new PanelJoin for the caller to handle. GetAveragePoint uses the panel-side edges to
 * find the seam centre.
 */
using System.Collections.Generic;
using UnityEngine;

public struct JoinedEdge
{
    public EdgeHelpers.Edge panelEdge;
    public EdgeHelpers.Edge connectedPanelEdge;

    public JoinedEdge(EdgeHelpers.Edge pe, EdgeHelpers.Edge ce)
    {
        panelEdge = pe;
        connectedPanelEdge = ce;
    }

    /// <summary>
    /// Reverses both edges together so the pair still matches after reordering.
    /// </summary>
    public void FlipBoth()
    {
        panelEdge = new EdgeHelpers.Edge()
        {
            v1 = panelEdge.v2,
            v2 = panelEdge.v1
        };

        connectedPanelEdge = new EdgeHelpers.Edge()
        {
            v1 = connectedPanelEdge.v2,
            v2 = connectedPanelEdge.v1
        };
    }
}

[System.Serializable]
public class PanelJoinState
{
    public bool hasBeenStitched = false;
    public float accuracy = 0;
}

public class PanelJoin
{

    public PatternPanel panel;
    public PatternPanel connectedPanel;
    public PanelJoinState state;
    public List<JoinedEdge> joinedEdges = new List<JoinedEdge>();

    public Vector3 GetAveragePoint()
    {

        var v = Vector3.zero;
        var count = 0;

        foreach (var e in joinedEdges)
        {
            // Each edge adds both endpoints, so a vertex shared by two edges is counted twice in
            // the average.
            v += EdgeHelpers.GetVertexPositionFromIndex(panel.definition.mannequinMesh, e.panelEdge.v1);
            v += EdgeHelpers.GetVertexPositionFromIndex(panel.definition.mannequinMesh, e.panelEdge.v2);
            count += 2;
        }

        return v / (float)count;
    }

    public void GetStitched(float accuracy)
    {
        // Stitching marks both panels as well; GetUnstitched resets only this join's state and
        // does not touch the panels.
        state.hasBeenStitched = true;

        panel.GetStitched();
        connectedPanel.GetStitched();
        state.accuracy = accuracy;
    }

    public void GetUnstitched()
    {
        state.hasBeenStitched = false;
        state.accuracy = 0;
    }

    public PanelJoin SortEdges()
    {
        var newList = new List<JoinedEdge>();
        var currentList = new List<JoinedEdge>(joinedEdges);

        // Walks backwards so RemoveAt(i) does not shift entries still to be checked. An edge is
        // dropped when an earlier one has the same panel vertices in either direction; connected
        // edges are not compared.
        for (var i = currentList.Count - 1; i >= 0; i--)
        {
            for (var j = 0; j < i; j++)
            {
                if (currentList[j].panelEdge.v1 == currentList[i].panelEdge.v1 && currentList[j].panelEdge.v2 == currentList[i].panelEdge.v2)
                {
                    currentList.RemoveAt(i);
                    break;
                }
                else if (currentList[j].panelEdge.v1 == currentList[i].panelEdge.v2 && currentList[j].panelEdge.v2 == currentList[i].panelEdge.v1) //looks like a mirror or something
                {
                    currentList.RemoveAt(i);
                    break;
                }
            }
        }

        // The first original edge seeds the chain, so this needs at least one edge.
        newList.Add(joinedEdges[0]);
        currentList.Remove(joinedEdges[0]);

        for (var i = 0; i < currentList.Count; i++)
        {
            for (var j = 0; j < newList.Count; j++)
            {
                //the new edge needs to be inserted on this iteration
                if (currentList[i].panelEdge.v2 == newList[j].panelEdge.v1 && currentList[i].connectedPanelEdge.v2 == newList[j].connectedPanelEdge.v1)
                {
                    newList.Insert(j, currentList[i]);
                    currentList.RemoveAt(i);
                    // Restarts the scan, because an insertion can make an earlier-rejected edge
                    // fit. E.g. seed (1,2) with remaining (3,4),(2,3): (3,4) fails, (2,3) is
                    // appended, then the rescan appends (3,4).
                    i = j = -1;//reset for loop
                    break;
                }
                else if (currentList[i].panelEdge.v1 == newList[j].panelEdge.v2 && currentList[i].connectedPanelEdge.v1 == newList[j].connectedPanelEdge.v2)
                {
                    newList.Insert(j + 1, currentList[i]);
                    currentList.RemoveAt(i);
                    i = j = -1;
                    break;
                }
            }
        }

        // Replaced even when edges are left over, so this join keeps only the chained run.
        joinedEdges = newList;

        if (currentList.Count > 0)
        {

            // The leftover join shares both panels but has no state assigned.
            var newPanelJoin = new PanelJoin()
            {
                panel = panel,
                connectedPanel = connectedPanel,
                joinedEdges = currentList
            };

            return newPanelJoin;
        }
        else
        {
            return null;
        }



    }
}
