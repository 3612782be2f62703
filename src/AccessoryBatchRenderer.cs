using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

// Draws a mannequin's accessories via Graphics.RenderMeshInstanced:
// submeshes across all accessories share one call per (mesh, submesh, material),
// so many pins render in a handful of draw calls instead of hundreds. While the
// normal renderers are live, the items draw themselves instead.
public class AccessoryBatchRenderer : MonoBehaviour
{
	/// <summary>
	/// Upper bound on instances per RenderMeshInstanced call; larger groups are split into slices
	/// of at most this many.
	/// </summary>
	private const int MaxInstancesPerCall = 1023;
	/// <summary>
	/// The bounds are a fixed 10-unit cube at the mannequin's position, so accessories beyond it
	/// may be culled while still in view.
	/// </summary>
	private const float BoundsSize = 10f;

	private Mannequin mannequin;
	private bool renderersLive;
	private bool captureLive;
	/// <summary>
	/// Lets LateUpdate rebuild the world transforms only when the mannequin moves or a group
	/// changes.
	/// </summary>
	private Matrix4x4 lastMannequinMatrix;

	private class Group
	{
		public Mesh mesh;
		public int submesh;
		public Material material;
		public Matrix4x4[] transforms;
		public bool dirty;
		public readonly List<Entry> entries = new List<Entry>();
	}

	private struct Entry
	{
		public AccessoryItem item;
		public Matrix4x4 local;
	}

	private class Registration
	{
		// Children with a MeshRenderer draw via the shared Groups. An accessory
		// without a MeshCollider is instead deactivated and picked through a
		// bounding sphere.
		public List<MeshRenderer> renderers; // null for pick-only
		public Vector3 pickCenter; // mannequin space, pick-only
		public float pickRadius;
		public bool deactivated;
	}

	/// <summary>
	/// The key is mesh, submesh index and material, so only identical triples share a draw call.
	/// </summary>
	private readonly Dictionary<(Mesh mesh, int submesh, Material material), Group> groups =
		new Dictionary<(Mesh, int, Material), Group>();
	private readonly Dictionary<AccessoryItem, Registration> registered =
		new Dictionary<AccessoryItem, Registration>();

	public void Init(Mannequin mannequin)
	{
		this.mannequin = mannequin;
	}

	public void Register(AccessoryItem item)
	{
		// Draw paths are excluded from the batch and keep their own renderers.
		if (item is AccessoryItemPath)
		{
			return;
		}
		if (registered.ContainsKey(item))
		{
			return;
		}

		var localRenderers = new List<MeshRenderer>();
		// Entries are stored in mannequin space, so moving the mannequin needs only one matrix
		// multiply per instance, not a re-register.
		var worldToMannequin = mannequin.transform.worldToLocalMatrix;
		foreach (var renderer in item.GetComponentsInChildren<MeshRenderer>())
		{
			if (!renderer.enabled)
			{
				continue;
			}
			var mesh = renderer.GetComponent<MeshFilter>().sharedMesh;
			var localMatrix = worldToMannequin * renderer.localToWorldMatrix;
			var materials = renderer.sharedMaterials;
			for (int submesh = 0; submesh < materials.Length; submesh++)
			{
				// The item is still added to the group; LateUpdate skips groups whose material
				// lacks instancing.
				if (!materials[submesh].enableInstancing)
				{
					Debug.LogError(item.name + " has a material that doesn't have instancing enabled - it will not render!");
				}
				var group = GetGroup(mesh, submesh, materials[submesh]);
				group.entries.Add(new Entry { item = item, local = localMatrix });
				group.dirty = true;
			}
			localRenderers.Add(renderer);
		}

		var reg = new Registration();
		// Items without a MeshCollider are picked through a sphere instead. This requires at least
		// one Collider; colliders[0] throws if there is none.
		if (item.GetComponentInChildren<MeshCollider>() == null)
		{
			// Pick-only accessory: enclose its colliders in a single sphere
			// so Raycast can test hits against it.
			var colliders = item.GetComponentsInChildren<Collider>();
			var (center, radius) = ColliderSphere(colliders[0]);
			for (int i = 1; i < colliders.Length; i++)
			{
				var (c, r) = ColliderSphere(colliders[i]);
				// Grows the radius around the first collider's centre so each later sphere fits
				// inside. It encloses all of them but need not be minimal.
				radius = Mathf.Max(radius, Vector3.Distance(center, c) + r);
			}
			reg.deactivated = true;
			reg.pickCenter = worldToMannequin.MultiplyPoint3x4(center);
			reg.pickRadius = radius * Mathf.Max(
				worldToMannequin.GetColumn(0).magnitude,
				worldToMannequin.GetColumn(1).magnitude,
				worldToMannequin.GetColumn(2).magnitude);
			// While the normal renderers are not live, the whole object is switched off and drawn
			// only by the batch.
			item.gameObject.SetActive(renderersLive);
		}
		else
		{
			reg.renderers = localRenderers;
			foreach (var renderer in localRenderers)
			{
				renderer.enabled = renderersLive;
			}
		}
		registered.Add(item, reg);
	}

	public void Unregister(AccessoryItem item)
	{
		if (!registered.Remove(item, out var reg))
		{
			return;
		}
		foreach (var group in groups.Values)
		{
			// An item can appear in several groups, one entry per submesh of each renderer, so
			// every group is scanned.
			if (group.entries.RemoveAll(e => e.item == item) > 0)
			{
				group.dirty = true;
			}
		}
		// Hand the item back to its own renderers.
		if (reg.deactivated)
		{
			foreach (var col in item.GetComponentsInChildren<Collider>(true))
			{
				col.enabled = true;
			}
			item.gameObject.SetActive(true);
		}
		else
		{
			foreach (var renderer in reg.renderers)
			{
				renderer.enabled = true;
			}
		}
	}

	// World-space bounding sphere of a collider.
	private static (Vector3 center, float radius) ColliderSphere(Collider col)
	{
		// The largest absolute axis scale keeps the sphere conservative under non-uniform or
		// negative scale.
		var scale = col.transform.lossyScale;
		float maxScale = Mathf.Max(
			Mathf.Abs(scale.x),
			Mathf.Abs(scale.y),
			Mathf.Abs(scale.z));
		switch (col)
		{
			case SphereCollider sphere:
				return (sphere.transform.TransformPoint(sphere.center), sphere.radius * maxScale);
			case BoxCollider box:
				return (box.transform.TransformPoint(box.center),
					Vector3.Scale(box.size * 0.5f, scale).magnitude);
			case CapsuleCollider capsule:
				return (capsule.transform.TransformPoint(capsule.center),
					capsule.height * 0.5f * maxScale);
			default:
				// Falls back to the world AABB half-diagonal, which is already in world space.
				return (col.bounds.center, col.bounds.extents.magnitude);
		}
	}

	private Group GetGroup(Mesh mesh, int submesh, Material material)
	{
		var key = (mesh, submesh, material);
		if (!groups.TryGetValue(key, out var group))
		{
			group = new Group { mesh = mesh, submesh = submesh, material = material };
			groups.Add(key, group);
		}
		return group;
	}

	/// <summary>
	/// The early return makes repeated calls with the same value cheap.
	/// </summary>
	public void SetRenderersEnabled(bool enabled)
	{
		captureLive = enabled;
		bool resolved = captureLive;
		if (resolved == renderersLive)
		{
			return;
		}
		renderersLive = resolved;
		foreach (var (item, reg) in registered)
		{
			if (reg.deactivated)
			{
				// Colliders on deactivated items follow the live state here, but Register and
				// UpdateRenderersLive leave them as they are.
				foreach (var col in item.GetComponentsInChildren<Collider>(true))
				{
					col.enabled = resolved;
				}
				item.gameObject.SetActive(resolved);
			}
			else
			{
				foreach (var renderer in reg.renderers)
				{
					renderer.enabled = resolved;
				}
			}
		}
	}

	private void UpdateRenderersLive()
	{
		bool resolved = captureLive;
		if (resolved == renderersLive)
		{
			return;
		}
		renderersLive = resolved;
		foreach (var (item, reg) in registered)
		{
			if (reg.deactivated)
			{
				item.gameObject.SetActive(resolved);
			}
			else
			{
				foreach (var renderer in reg.renderers)
				{
					renderer.enabled = resolved;
				}
			}
		}
	}

	// Closest pick-only accessory hit by a world-space ray; null while the
	// normal renderers are live or when nothing is hit.
	public AccessoryItem Raycast(UnityEngine.Ray worldRay, out float distance)
	{
		// Reported as infinity when nothing is hit.
		distance = float.PositiveInfinity;
		if (renderersLive)
		{
			return null;
		}
		AccessoryItem best = null;
		var worldToMannequin = mannequin.transform.worldToLocalMatrix;
		var p = worldToMannequin.MultiplyPoint3x4(worldRay.origin);
		// The direction is renormalised, so t and distance are measured in mannequin space.
		var d = worldToMannequin.MultiplyVector(worldRay.direction).normalized;
		foreach (var (item, reg) in registered)
		{
			if (!reg.deactivated)
			{
				continue;
			}
			var pc = reg.pickCenter - p;
			float t = Vector3.Dot(pc, d);
			// Spheres whose centre lies behind the ray origin are skipped, even when the origin is
			// inside the sphere.
			if (t < 0f)
			{
				continue;
			}
			// Squared distance from the sphere centre to the ray.
			float m = pc.sqrMagnitude - t * t;
			float r2 = reg.pickRadius * reg.pickRadius;
			if (m > r2)
			{
				continue;
			}
			// The near intersection point. The smallest value wins, so overlapping spheres pick
			// the closest one.
			float entry = t - Mathf.Sqrt(r2 - m);
			if (entry < distance)
			{
				distance = entry;
				best = item;
			}
		}
		return best;
	}

	private void LateUpdate()
	{
		UpdateRenderersLive();
		if (renderersLive)
		{
			return;
		}
		if (!mannequin.gameObject.activeInHierarchy)
		{
			return;
		}
		var world = mannequin.transform.localToWorldMatrix;
		bool matrixChanged = world != lastMannequinMatrix;
		lastMannequinMatrix = world;
		var bounds = new Bounds(mannequin.transform.position, Vector3.one * BoundsSize);
		foreach (var group in groups.Values)
		{
			int count = group.entries.Count;
			// Groups emptied by Unregister stay in the dictionary and are skipped here.
			if (count == 0 || !group.material.enableInstancing)
			{
				continue;
			}
			if (matrixChanged || group.dirty)
			{
				group.dirty = false;
				// The buffer only ever grows, so it can be longer than count. Only the first count
				// slots are valid.
				if (group.transforms == null || group.transforms.Length < count)
				{
					group.transforms = new Matrix4x4[count];
				}
				for (int i = 0; i < count; i++)
				{
					group.transforms[i] = world * group.entries[i].local;
				}
			}
			var renderParams = new RenderParams(group.material)
			{
				shadowCastingMode = ShadowCastingMode.Off,
				receiveShadows = true,
				worldBounds = bounds,
			};
			// With count 2500: three calls, starting at 0, 1023 and 2046, with 1023, 1023 and 454
			// instances.
			for (int start = 0; start < count; start += MaxInstancesPerCall)
			{
				Graphics.RenderMeshInstanced(renderParams, group.mesh, group.submesh,
					group.transforms, Mathf.Min(MaxInstancesPerCall, count - start), start);
			}
		}
	}
}
