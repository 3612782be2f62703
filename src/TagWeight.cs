/*
 * A serializable pairing of an ItemTag with a float weight, editable in the inspector.
 */
using System;
using Framework;
using UnityEngine;

[Serializable]
public class TagWeight
{
    public ItemTag tag;
    public float weight;
}
