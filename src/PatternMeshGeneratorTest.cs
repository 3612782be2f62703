/*
 * On Start, builds a pattern mesh from the assigned source mesh, measurements and garment type,
 * and shows it on this object's MeshFilter.
 */
using UnityEngine;

public class PatternMeshGeneratorTest : MonoBehaviour
{
    public Mesh        mesh;
    public Measurements measurements;
    public GarmentComponent.Type garmentType;

    public void Start()
    {
        GeneratePatternMesh();
    }

    public void GeneratePatternMesh()
    {
        var mesh = MeshHelpers.GeneratePatternMesh(
            this.mesh,
            this.measurements,
            this.garmentType
        );

        GetComponent<MeshFilter>().mesh = mesh;
    }
}
