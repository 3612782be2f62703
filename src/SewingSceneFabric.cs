/*
 * Copies a pattern panel's mesh, and the material from its mannequin object, onto two fabric
 * pieces. Both pieces then render and collide with the same shape.
 */
using UnityEngine;

public class SewingSceneFabric : MonoBehaviour
{
    [SerializeField] private Transform piecesParent;
    [SerializeField] private MeshFilter piece1;
    [SerializeField] private MeshFilter piece2;
    public void CreateSewingFabricPair(PatternPanel panel)
    {
        // Reading .mesh returns the mesh instance owned by the panel's filter. The pieces
        // reference that mesh rather than receiving separate copies.
        piece1.sharedMesh = panel.WorldObj.GetComponent<MeshFilter>().mesh;
        piece1.GetComponent<MeshCollider>().sharedMesh = panel.WorldObj.GetComponent<MeshFilter>().mesh;
        piece1.GetComponent<MeshRenderer>().sharedMaterial = panel.MannequinObj.GetComponent<MeshRenderer>().sharedMaterial;
        // piece2 reuses piece1's mesh and material, so the pair stays identical.
        piece2.sharedMesh = piece1.sharedMesh;
        piece2.GetComponent<MeshCollider>().sharedMesh = piece1.sharedMesh;
        piece2.GetComponent<MeshRenderer>().sharedMaterial = piece1.GetComponent<MeshRenderer>().sharedMaterial;
    }
}
