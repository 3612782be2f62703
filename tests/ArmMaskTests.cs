using Deform;
using Deform.Masking;
using UnityEngine;
using Xunit;
using static MainScene;

public class ArmMaskTests : GameTest
{
    // A body lattice with its arm mask, as the mannequin holds them: the right arm leaves the shoulder
    // at (0.3, 0.4) and runs 0.3 along +x; the mask mirrors it to the left.
    private static LatticeRandomizer Body(float maxShoulderShift = 0f, float shoulderFalloff = 1f)
    {
        var go = new GameObject("Body lattice");
        var body = go.AddComponent<LatticeRandomizer>();
        Set(body, "lattice", go.AddComponent<LatticeDeformer>());
        var axis = new GameObject("Arm axis");
        axis.transform.position = new Vector3(0.3f, 0.4f, 0f);
        axis.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        var mask = axis.AddComponent<ArmMask>();
        mask.OuterRadius1 = mask.OuterRadius2 = 0.15f;
        mask.InnerRadius1 = mask.InnerRadius2 = 0.05f;
        mask.InnerBias = 1f;
        mask.Length = 0.3f;
        mask.MaxHorizontalOffset = maxShoulderShift;
        mask.ArmMaskOffsetFalloff = shoulderFalloff;
        mask.TargetLattice = body;
        body.armMask = mask;
        return body;
    }

    // A dress panel on the body, deformed as Dress.CreatePanel sets it up (the lattice, then the arm mask if asked).
    private static MeshFilter Panel(LatticeRandomizer body, bool masked, params Vector3[] vertices)
    {
        var go = new GameObject("Panel");
        var filter = go.AddComponent<MeshFilter>();
        filter.sharedMesh = new Mesh { vertices = vertices };
        var deformable = go.AddComponent<Deformable>();
        deformable.AddDeformer(body.LatticeDeformer);
        if (masked) deformable.AddDeformer(body.armMask);
        return filter;
    }

    private static void AssertNear(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 1e-4f, $"expected {expected}, got {actual}");

    [Fact]
    public void ArmMaskKeepsTheArmsOutOfTheBodyLattice()
    {
        var body = Body();
        Vector3 arm = new Vector3(0.45f, 0.4f, 0f), leftArm = new Vector3(-0.45f, 0.4f, 0f);
        Vector3 underArm = new Vector3(0.45f, 0.3f, 0f), torso = new Vector3(-0.1f, -0.3f, 0f);
        var plain = Panel(body, false, arm, leftArm, underArm, torso);
        var masked = Panel(body, true, arm, leftArm, underArm, torso);

        body.SetBust(1f);
        StandIn.RunFrame();
        var lattice = plain.sharedMesh.vertices;
        var result = masked.sharedMesh.vertices;
        Assert.True(lattice[0].x > arm.x + 0.05f);

        // Inside either arm's inner radius the vertex stays where the mesh has it.
        AssertNear(arm, result[0]);
        AssertNear(leftArm, result[1]);
        // Halfway from the inner to the outer radius, under the arm: halfway between the two.
        AssertNear(Vector3.Lerp(underArm, lattice[2], 0.5f), result[2]);
        // Away from the arms the lattice has its way.
        AssertNear(lattice[3], result[3]);
    }

    [Fact]
    public void ShoulderShiftFollowsTheBustAndFadesAlongTheArm()
    {
        var body = Body(maxShoulderShift: 0.05f, shoulderFalloff: 0.2f);
        Vector3 root = new Vector3(0.35f, 0.4f, 0f), tip = new Vector3(0.55f, 0.4f, 0f);
        Vector3 mirror = new Vector3(-1f, 1f, 1f);
        var masked = Panel(body, true, root, tip, Vector3.Scale(root, mirror), Vector3.Scale(tip, mirror));

        body.SetBust(0f);
        StandIn.RunFrame();
        AssertNear(root, masked.sharedMesh.vertices[0]);

        // Full bust: the shoulder moves out by the shift, less the part faded over the falloff
        // (0.05 past the attach point of 0.2 leaves three quarters); the arm's far end stays.
        body.SetBust(1f);
        StandIn.RunFrame();
        AssertNear(root + new Vector3(0.05f * 0.75f, 0f, 0f), masked.sharedMesh.vertices[0]);
        AssertNear(tip, masked.sharedMesh.vertices[1]);
        // The left arm is its mirror image.
        AssertNear(Vector3.Scale(masked.sharedMesh.vertices[0], mirror), masked.sharedMesh.vertices[2]);
        AssertNear(Vector3.Scale(tip, mirror), masked.sharedMesh.vertices[3]);
    }
}
