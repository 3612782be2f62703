/*
 * Pulls the arm regions of a mesh back toward a separate mask copy of its vertices, for one
 * configured arm and its mirror across local x = 0. Process copies the settings, the target's
 * world-to-local matrix and the Axis pose into an ArmMaskJob and schedules it over every vertex.
 * Each vertex gets a capsule-shaped mask amount per arm, and the lower of the two is kept. That
 * amount blends between the current vertex and the mask vertex, which is first pushed sideways by
 * a shoulder mask and a bust-driven offset.
 */
using UnityEngine;
using Unity.Mathematics;
using Unity.Collections;
using Deform;
using Unity.Jobs;
using Unity.Burst;

namespace Deform.Masking
{
	[Deformer(Name = "Arm Mask", Description = "Masks the arms", Category = Category.Mask, Type = typeof(ArmMask))]
	public class ArmMask : Deformer
	{
		/// <summary>
		/// Unity serialization writes these hidden backing fields directly, so they skip the
		/// clamping done by the public setters.
		/// </summary>
		[SerializeField, HideInInspector]
		private float factor = 0f;

		[SerializeField, HideInInspector]
		private float innerRadius1 = 0f;

		[SerializeField, HideInInspector]
		private float outerRadius1 = 0f;

		[SerializeField, HideInInspector]
		private float innerBias = 0f;

		[SerializeField, HideInInspector]
		private float innerRadius2 = 0f;

		[SerializeField, HideInInspector]
		private float outerRadius2 = 0f;

		[SerializeField, HideInInspector]
		private float length = 0f;

		[SerializeField, HideInInspector]
		private float minHorizontalOffset = 0f;

		[SerializeField, HideInInspector]
		private float maxHorizontalOffset = 0f;

		[SerializeField, HideInInspector]
		private float armMaskOffset = 0f;

		[SerializeField, HideInInspector]
		private float armMaskOffsetFalloff = 0f;

		/// <summary>
		/// Optional; when it is null the job uses a bust value of 0, so MinHorizontalOffset
		/// applies.
		/// </summary>
		[SerializeField, HideInInspector]
		private LatticeRandomizer targetLattice = null;

		/// <summary>
		/// Min inner radius when deforming.
		/// </summary>
		public float InnerRadius1
		{
			get { return innerRadius1; }
			// This setter clamps against OuterRadius1, and OuterRadius1 clamps against this one,
			// so set the outer radius first when widening both; with outer 0.3, setting inner to
			// 0.5 stores 0.3.
			set { innerRadius1 = Mathf.Min(value, OuterRadius1); }
		}

		/// <summary>
		/// Max inner radius when deforming.
		/// </summary>
		public float OuterRadius1
		{
			get { return outerRadius1; }
			set { outerRadius1 = Mathf.Max(value, InnerRadius1); }
		}

		/// <summary>
		/// The bias of how smooth the curvature on the inner transition is.
		/// </summary>
		public float InnerBias
		{
			get { return innerBias; }
			set { innerBias = value; }
		}

		/// <summary>
		/// Min inner radius when deforming.
		/// </summary>
		public float InnerRadius2
		{
			get { return innerRadius2; }
			set { innerRadius2 = Mathf.Min(value, OuterRadius2); }
		}

		/// <summary>
		/// Max inner radius when deforming.
		/// </summary>
		public float OuterRadius2
		{
			get { return outerRadius2; }
			set { outerRadius2 = Mathf.Max(value, InnerRadius2); }
		}

		/// <summary>
		/// The length of the bend.
		/// </summary>
		public float Length
		{
			get { return length; }
			// A negative length becomes 0, which puts the arm end on the attach point.
			set { length = Mathf.Max(0f, value); }
		}

		public float MinHorizontalOffset
		{
			get { return minHorizontalOffset; }
			set { minHorizontalOffset = value; }
		}

		public float MaxHorizontalOffset
		{
			get { return maxHorizontalOffset; }
			set { maxHorizontalOffset = value; }
		}

		public LatticeRandomizer TargetLattice
		{
			get { return targetLattice; }
			set { targetLattice = value; }
		}

		[SerializeField, HideInInspector]
		private Transform axis = null;

		/// <summary>
		/// Optional property which sets a custom axis.
		/// </summary>
		public Transform Axis
		{
			get
			{
				// Falls back to this component's own transform and caches it in the field.
				if (axis == null)
				{
					axis = transform;
				}
				return axis;
			}
			set { axis = value; }
		}

		public float ArmMaskOffset
		{
			get { return armMaskOffset; }
			set { armMaskOffset = value; }
		}

		public float ArmMaskOffsetFalloff
		{
			get { return armMaskOffsetFalloff; }
			set { armMaskOffsetFalloff = value; }
		}

		public override DataFlags DataFlags
		{
			get { return DataFlags.Vertices; }
		}

		public override JobHandle Process(MeshData data, JobHandle dependency = new JobHandle())
		{
			// The arm points come from Axis in world space, so the job moves them into the
			// target's local space, where the vertices are.
			Transform transform = data.Target.GetTransform();

			ArmMaskJob armMaskJob = new ArmMaskJob()
			{
				innerRadius1 = InnerRadius1,
				outerRadius1 = OuterRadius1,
				innerBias = InnerBias,
				innerRadius2 = InnerRadius2,
				outerRadius2 = OuterRadius2,
				length = Length,
				worldToLocal = transform.worldToLocalMatrix,
				axisOrigin = Axis.position,
				axisForward = Axis.forward,
				minHorizontalOffset = MinHorizontalOffset,
				maxHorizontalOffset = MaxHorizontalOffset,
				bodiceAmount = targetLattice == null ? 0f : targetLattice.Bust,
				currentVertices = data.DynamicNative.VertexBuffer,
				maskVertices = data.DynamicNative.MaskVertexBuffer,
				armMaskOffset = ArmMaskOffset,
				armMaskOffsetFalloff = ArmMaskOffsetFalloff
			};

			// Execute runs once per vertex in batches of 64 indices, and the returned handle must
			// complete before the vertex buffer is read.
			return armMaskJob.Schedule(data.Length, 64, dependency);
		}

		[BurstCompile(CompileSynchronously = true)]
		public struct ArmMaskJob : IJobParallelFor
		{
			public float innerRadius1;
			public float outerRadius1;
			public float innerBias;
			public float innerRadius2;
			public float outerRadius2;
			public float length;
			public float3 axisOrigin;
			public float3 axisForward;
			public float minHorizontalOffset;
			public float maxHorizontalOffset;
			public float bodiceAmount;
			public float armMaskOffset;
			public float armMaskOffsetFalloff;
			public float4x4 worldToLocal;
			/// <summary>
			/// Read and written in place, while maskVertices holds the fallback shape and is only
			/// read.
			/// </summary>
			public NativeArray<float3> currentVertices;
			[ReadOnly] public NativeArray<float3> maskVertices;

			public void Execute(int index)
			{
				float3 vertex = currentVertices[index];
				float3 maskVertex = maskVertices[index];
				float ammount = 1;

				// The attach point sits at the axis origin and the arm end lies length units along
				// axis forward, both in local space.
				float3 attatchLocation = math.transform(worldToLocal, axisOrigin);
				float3 armLocation = math.transform(worldToLocal, axisOrigin + (axisForward * length));
				ammount = math.min(ammount, CalculateLatticeMask(vertex, attatchLocation, armLocation));

				// Mirrors the arm across local x = 0, and taking the minimum masks a vertex if
				// either arm claims it.
				float3 attatchLocationFlipped = attatchLocation * new float3(-1, 1, 1);
				float3 armLocationFlipped = armLocation * new float3(-1, 1, 1);
				ammount = math.min(ammount, CalculateLatticeMask(vertex, attatchLocationFlipped, armLocationFlipped));

				// Use bust as stand-in for body "height"
				float horizontalOffset = math.lerp(minHorizontalOffset, maxHorizontalOffset, math.saturate(bodiceAmount)) * math.sign(vertex.x);

				// Tests the mask vertex and its mirror against the same attach point, so each side
				// is covered; the call for the opposite side returns 1 and leaves the minimum to
				// the relevant side.
				float topMaskAmmount = math.min(math.min(CalculateShoulderMask(maskVertex, attatchLocation), CalculateShoulderMask(maskVertex * new float3(-1, 1, 1), attatchLocation)), 1f);

				// An amount of 1 keeps the current vertex, while 0 gives the mask vertex shifted
				// by horizontalOffset times topMaskAmmount; horizontalOffset carries
				// sign(vertex.x), so positive offsets push away from x = 0.
				float3 shoulderPos = math.lerp(math.lerp(maskVertex, maskVertex + new float3(horizontalOffset, 0, 0), topMaskAmmount), vertex, math.saturate(ammount));

				currentVertices[index] = shoulderPos;
			}

			/// <summary>
			/// Near 0 inside the inner radius of the capsule from a to b and 1 beyond its outer
			/// radius, with radii tapering from set 1 at a to set 2 at b. Past b or along the
			/// segment the value is not clamped below 0, and Execute saturates it.
			/// </summary>
			private float CalculateLatticeMask(float3 p, float3 a, float3 b)
			{
				float ammount = 1;

				float3 ab = b - a;
				float3 ab_n = math.normalize(ab);

				float abm = math.length(ab);

				float3 ap = p - a;
				float3 bp = p - b;

				float aPj = math.dot(ap, math.normalize(ab));
				float ap_m = math.length(ap);
				float bp_m = math.length(bp);

				// Behind a, distance from a is measured against radii 1 and shaped by innerBias;
				// inner 0.1, outer 0.3 and a distance of 0.2 give 0.5 raised to innerBias.
				if (aPj < 0)
				{
					ammount = math.pow(math.min(ammount, math.max(0, ap_m - innerRadius1) / (outerRadius1 - innerRadius1)), innerBias);
				}
				else if (aPj > abm)
				{
					// Past b, distance from b is measured against radii 2, without the bias.
					ammount = math.min(ammount, (bp_m - innerRadius2) / (outerRadius2 - innerRadius2));
				}
				else
				{
					// Along the segment, both radii are interpolated by how far p projects;
					// halfway, with inner 0.1 to 0.05 and outer 0.3 to 0.15, gives 0.075 and
					// 0.225, so a point 0.15 from the axis scores 0.5.
					float aTimePercent = aPj / abm;
					float currentInnerRadius = math.lerp(innerRadius1, innerRadius2, aTimePercent);
					float currentOutterRadius = math.lerp(outerRadius1, outerRadius2, aTimePercent);

					float3 perpP = a + (ab_n * aPj);
					float currentP_Distance = math.length(p - perpP);
					ammount = math.min(ammount, (currentP_Distance - currentInnerRadius) / (currentOutterRadius - currentInnerRadius));
				}

				// On a's side of x = 0 (a vertex at exactly x = 0 never matches), the result is
				// scaled by how far p lies below or inward of a over the radius-1 falloff. A point
				// level with a and outward of it gets 0; with falloff 0.2, a point 0.1 below and
				// not inward gets a factor of 0.5.
				if (Mathf.Approximately(math.sign(p.x), math.sign(a.x)))
				{
					float falloff = outerRadius1 - innerRadius1;

					float armManAmmountY = math.saturate(a.y - p.y) / falloff;
					float armMaskAmmountX = math.saturate(math.abs(a.x) - math.abs(p.x)) / falloff;

					ammount *= math.max(armMaskAmmountX, armManAmmountY);
				}

				return ammount;
			}

			/// <summary>
			/// For positive a.x, fades from 1 to 0 across armMaskOffsetFalloff in x, starting
			/// armMaskOffset before a; with a.x 0.2, offset 0.05 and falloff 0.1, p.x 0.15 gives 1,
			/// 0.2 gives 0.5 and 0.25 gives 0. Points on the other side return 1.
			/// </summary>
			private float CalculateShoulderMask(float3 p, float3 a)
			{
				float ammount = 1f;

				if (Mathf.Approximately(math.sign(p.x), math.sign(a.x)))
				{
					float offset = (armMaskOffset * math.sign(a.x));

					ammount = (p.x - a.x + offset) / armMaskOffsetFalloff;
					ammount = math.saturate(1 - ammount);
				}

				return ammount;
			}
		}
	}
}
