// Stand-in for UnityEngine (the Unity engine, not available here): 2D colliders (world bounds for mouse and trigger messages) and Rigidbody2D (data only).
using System;
using System.Linq;

namespace UnityEngine {
	/// <summary>A 2D collider; its world bounds are its local box moved by the transform's position and
	/// scaled by its lossy scale (rotation ignored).</summary>
	public class Collider2D : Behaviour {
		public bool isTrigger { get; set; }
		public Vector2 offset { get; set; }
		internal virtual Vector2 LocalCentre => offset;
		internal virtual Vector2 LocalSize => Vector2.one;

		public Bounds bounds {
			get {
				Vector3 p = transform.position, s = transform.lossyScale;
				Vector2 c = LocalCentre, z = LocalSize;
				return new Bounds(new Vector3(p.x + c.x * s.x, p.y + c.y * s.y, p.z), new Vector3(Math.Abs(z.x * s.x), Math.Abs(z.y * s.y), 0));
			}
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size { get; set; } = Vector2.one;
		internal override Vector2 LocalSize => size;
	}

	public class CircleCollider2D : Collider2D {
		public float radius { get; set; } = 0.5f;
		internal override Vector2 LocalSize => new Vector2(radius * 2, radius * 2);
	}

	/// <summary>Bounds of its points, or 1x1 without points.</summary>
	public class PolygonCollider2D : Collider2D {
		public Vector2[] points { get; set; }
		bool HasPoints => points != null && points.Length > 0;
		internal override Vector2 LocalCentre => HasPoints
			? offset + new Vector2((points.Min(p => p.x) + points.Max(p => p.x)) / 2, (points.Min(p => p.y) + points.Max(p => p.y)) / 2) : offset;
		internal override Vector2 LocalSize => HasPoints
			? new Vector2(points.Max(p => p.x) - points.Min(p => p.x), points.Max(p => p.y) - points.Min(p => p.y)) : Vector2.one;
	}

	public class Rigidbody2D : Component {
		public bool isKinematic { get; set; }
	}
}
