/*
 * Serializable state for one accessory: its definition, whether and where it is placed, scale and
 * geometry offsets, and an ordered node list for path mode.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class AccessoryItemState
{
    public AccessoryDefinition definition;
    public bool placed;
    public Vector3 placedPos;
    public Quaternion placedRot;
    public Vector3 surfaceNormal;
    public float normalOffset;
    public float scale = 1f;
    // Path mode
    public List<(Vector3 position, Vector3 normal)> nodes = new();
    /// <summary>
    /// Sums straight segment lengths between consecutive nodes, so fewer than two nodes gives 0;
    /// nodes (0,0,0), (3,4,0), (3,4,1) give 5 + 1 = 6.
    /// </summary>
    public float PathLength()
    {
        float l = 0;
        for (int i = 0; i < nodes.Count - 1; i++)
            l += Vector3.Distance(nodes[i].position, nodes[i + 1].position);
        return l;
    }

    //path mode settings
    public int beadCount;

    // geometry controls
    public float heightOffset;
    public float widthOffset;
    public float tiltAngleOffset;
    public float pivotOffset;
}
