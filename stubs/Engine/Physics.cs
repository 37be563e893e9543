// Stand-in for Unity's physics (UnityEngine): colliders are boxes lined up with the axes, scaled by
// their transforms; a CharacterController moves along y, then x, then z, and stops at solid ones.
// Trigger checks run in the frame loop (Host.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CollisionFlags
	{
		None = 0,
		Sides = 1,
		Above = 2,
		Below = 4
	}

	public class Collider : Component
	{
		static int nextId;
		[NonSerialized] internal readonly int id = ++nextId;
		bool enabledFlag = true;
		public bool isTrigger; // host

		public bool enabled
		{
			get { return enabledFlag; }
			set { enabledFlag = value; }
		}

		/// <summary>
		/// Half the box's size, in the world.
		/// </summary>
		internal virtual Vector3 Extents() { return Vector3.zero; }

		internal Vector3 Center() { return transform.position; }

		internal static Vector3 Abs(Vector3 v)
		{
			return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
		}

		internal bool Overlaps(Collider other)
		{
			return Overlap(Center(), Extents(), other.Center(), other.Extents(), -1);
		}

		/// <summary>
		/// Whether two boxes overlap (touching is not overlapping), leaving out one axis if given.
		/// </summary>
		internal static bool Overlap(Vector3 c1, Vector3 e1, Vector3 c2, Vector3 e2, int skipAxis)
		{
			for (int axis = 0; axis < 3; axis++)
				if (axis != skipAxis && Math.Abs(Get(c1, axis) - Get(c2, axis)) >= Get(e1, axis) + Get(e2, axis))
					return false;
			return true;
		}

		internal static float Get(Vector3 v, int axis)
		{
			return axis == 0 ? v.x : (axis == 1 ? v.y : v.z);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one; // host

		internal override Vector3 Extents() { return Abs(Vector3.Scale(size, transform.lossyScale)) / 2f; }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f; // host

		internal override Vector3 Extents()
		{
			Vector3 scale = Abs(transform.lossyScale);
			float r = radius * Math.Max(scale.x, Math.Max(scale.y, scale.z));
			return new Vector3(r, r, r);
		}
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f; // host
		public float height = 2f; // host

		internal override Vector3 Extents()
		{
			return Abs(Vector3.Scale(new Vector3(radius, Math.Max(height / 2f, radius), radius), transform.lossyScale));
		}

		/// <summary>
		/// Moves by motion, along y, then x, then z, stopping at solid colliders it was not already
		/// inside; Below when stopped going down, Above going up, Sides along x or z.
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			List<Collider> solids = Host.Solids(gameObject);
			Vector3 center = Center();
			Vector3 extents = Extents();
			CollisionFlags flags = CollisionFlags.None;
			Vector3 moved = Vector3.zero;
			int[] axes = { 1, 0, 2 };
			foreach (int axis in axes)
			{
				float step = Get(motion, axis);
				bool stopped = false;
				foreach (Collider solid in solids)
				{
					if (step == 0)
						break;
					Vector3 c = solid.Center(), e = solid.Extents();
					if (!Overlap(center, extents, c, e, axis))
						continue;
					float gap = step < 0 ? (Get(center, axis) - Get(extents, axis)) - (Get(c, axis) + Get(e, axis))
						: (Get(c, axis) - Get(e, axis)) - (Get(center, axis) + Get(extents, axis));
					if (gap >= -1e-4f && Math.Abs(step) > gap)
					{
						step = Math.Sign(step) * Math.Max(gap, 0f);
						stopped = true;
					}
				}
				if (stopped)
					flags |= axis != 1 ? CollisionFlags.Sides : (Get(motion, axis) < 0 ? CollisionFlags.Below : CollisionFlags.Above);
				Vector3 delta = new Vector3(axis == 0 ? step : 0, axis == 1 ? step : 0, axis == 2 ? step : 0);
				center += delta;
				moved += delta;
			}
			transform.position += moved;
			return flags;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}
}
