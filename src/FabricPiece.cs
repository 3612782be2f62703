/*
 * Pairs a fabric with a length of it.
 */
using System;
using UnityEngine;

[Serializable]
public class FabricPiece
{
    public Fabric fabric;
    public float length;
}
