// Stand-in for the Unity engine's physics queries: Raycast, Linecast and SphereCast against box and
// capsule colliders (as boxes along the world axes), nearest hit first. Rigidbody only keeps velocity.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Answers casts by testing each enabled collider of every active object in Engine's list.
	/// Casts given no layer mask search every layer, where Unity's default skips the Ignore Raycast
	/// layer. QueryTriggerInteraction is accepted but ignored.
	/// </summary>
	public enum ForceMode { Force, Impulse }

	public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center;

		internal abstract Vector3 HalfSize { get; }

		internal Vector3 WorldCenter { get { return transform.position + transform.rotation * Vector3.Scale(center, transform.lossyScale); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override Vector3 HalfSize { get { return Physics.Abs(Vector3.Scale(size, transform.lossyScale)) * 0.5f; } }
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;

		internal override Vector3 HalfSize
		{
			get { return Physics.Abs(Vector3.Scale(new Vector3(radius, Math.Max(height * 0.5f, radius), radius), transform.lossyScale)); }
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool freezeRotation;
		public float mass = 1f;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			// Changes velocity at once, scaling ForceMode.Force by the frame's deltaTime, unlike
			// Unity, which applies forces during its physics step over the fixed timestep.
			velocity += mode == ForceMode.Impulse ? force / mass : force * Time.deltaTime / mass;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;

		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public const int AllLayers = -1;

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Cast(ray.origin, 0f, ray.direction, out hitInfo, float.PositiveInfinity, AllLayers);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Cast(ray.origin, 0f, ray.direction, out hitInfo, maxDistance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Cast(origin, 0f, direction, out hitInfo, maxDistance, layerMask);
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
		{
			return Cast(start, 0f, end - start, out hitInfo, Vector3.Distance(start, end), layerMask);
		}

		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Cast(origin, radius, direction, out hitInfo, maxDistance, AllLayers);
		}

		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance,
			int layerMask, QueryTriggerInteraction queryTriggerInteraction)
		{
			return Cast(origin, radius, direction, out hitInfo, maxDistance, layerMask);
		}

		internal static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }

		/// <summary>
		/// Sweeps a sphere (a ray when radius is 0) and keeps the nearest collider hit; a collider that
		/// the sweep starts inside is not hit.
		/// </summary>
		static bool Cast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			Vector3 dir = direction.normalized;
			foreach (GameObject go in Engine._objects)
			{
				if (!go._activeState || (layerMask & (1 << go.layer)) == 0)
					continue;
				foreach (Component c in go._components)
				{
					Collider collider = c as Collider;
					float distance;
					Vector3 point, normal;
					if (collider != null && collider.enabled
						&& Sweep(origin, radius, dir, collider.WorldCenter, collider.HalfSize, out distance, out point, out normal)
						&& distance <= maxDistance && distance < hitInfo.distance)
						hitInfo = new RaycastHit { point = point, normal = normal, distance = distance, collider = collider };
				}
			}
			return hitInfo.collider != null;
		}

		static bool Sweep(Vector3 origin, float radius, Vector3 dir, Vector3 center, Vector3 half,
			out float distance, out Vector3 point, out Vector3 normal)
		{
			distance = 0f;
			point = normal = Vector3.zero;
			if (radius > 0f)
			{
				// Sphere tracing: each step is the sphere's clearance from the box, so it never passes through.
				for (int step = 0; step < 100; step++)
				{
					Vector3 p = origin + dir * distance;
					point = ClosestPoint(p, center, half);
					float gap = Vector3.Distance(p, point) - radius;
					if (gap < 0f && step == 0)
						return false;
					if (gap < 1e-4f)
					{
						normal = (p - point).normalized;
						return true;
					}
					distance += gap;
				}
				return false;
			}
			float enter = 0f, exit = float.PositiveInfinity;
			int axis = -1;
			for (int i = 0; i < 3; i++)
			{
				float o = origin[i] - center[i], d = dir[i], h = half[i];
				if (Math.Abs(d) < 1e-8f)
				{
					if (Math.Abs(o) > h)
						return false;
					continue;
				}
				float near = (-Math.Sign(d) * h - o) / d, far = (Math.Sign(d) * h - o) / d;
				if (near > enter)
				{
					enter = near;
					axis = i;
				}
				exit = Math.Min(exit, far);
				if (enter > exit)
					return false;
			}
			if (axis < 0)
				return false;
			distance = enter;
			point = origin + dir * enter;
			normal = new Vector3(axis == 0 ? -Math.Sign(dir.x) : 0f, axis == 1 ? -Math.Sign(dir.y) : 0f, axis == 2 ? -Math.Sign(dir.z) : 0f);
			return true;
		}

		static Vector3 ClosestPoint(Vector3 p, Vector3 center, Vector3 half)
		{
			return new Vector3(Mathf.Clamp(p.x, center.x - half.x, center.x + half.x),
				Mathf.Clamp(p.y, center.y - half.y, center.y + half.y), Mathf.Clamp(p.z, center.z - half.z, center.z + half.z));
		}
	}
}
