// Stand-in for the Unity 4 engine: physics (Raycast against box/sphere/capsule colliders, Rigidbody state and fall).
using System;

namespace UnityEngine
{
	public enum ForceMode { Force, VelocityChange }

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
		/// <summary>
		/// This stub always gives the collider's own transform, whereas Unity gives the transform
		/// of the attached Rigidbody when the collider has one.
		/// </summary>
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public abstract class Collider : Component
	{
		public bool enabled { get; set; } = true;

		// distance along the ray to where it enters the shape; no hit when the ray starts inside
		internal abstract bool Hit(Ray ray, out float distance, out Vector3 normal);
		// distance from a point to the shape, 0 inside
		internal abstract float Distance(Vector3 p);

		// capsule as a segment with a radius; a sphere is a capsule of length 0
		internal static bool HitCapsule(Ray ray, Vector3 p0, Vector3 p1, float r, out float distance, out Vector3 normal)
		{
			distance = float.MaxValue;
			normal = Vector3.zero;
			Vector3 o = ray.origin, d = ray.direction, axis = p1 - p0;
			float len = axis.magnitude;
			axis = len > 0 ? axis / len : Vector3.up;
			if ((o - Closest(p0, axis, len, o)).magnitude <= r) return false;
			Vector3 m = o - p0;
			Vector3 dp = d - axis * Vector3.Dot(d, axis), mp = m - axis * Vector3.Dot(m, axis);
			float a = Vector3.Dot(dp, dp), b = Vector3.Dot(mp, dp), c = Vector3.Dot(mp, mp) - r * r;
			if (a > 1e-8f && b * b - a * c >= 0)
			{
				float t = (-b - (float)Math.Sqrt(b * b - a * c)) / a;
				float h = Vector3.Dot(m + d * t, axis);
				if (t >= 0 && h >= 0 && h <= len) distance = t;
			}
			foreach (Vector3 e in new[] { p0, p1 })
			{
				Vector3 me = o - e;
				float be = Vector3.Dot(me, d), ce = Vector3.Dot(me, me) - r * r, disc = be * be - ce;
				if (disc < 0) continue;
				float t = -be - (float)Math.Sqrt(disc);
				if (t >= 0 && t < distance) distance = t;
			}
			if (distance == float.MaxValue) return false;
			Vector3 p = ray.GetPoint(distance);
			normal = (p - Closest(p0, axis, len, p)).normalized;
			return true;
		}

		internal static float SegmentDistance(Vector3 p0, Vector3 p1, float r, Vector3 p)
		{
			Vector3 axis = p1 - p0;
			float len = axis.magnitude;
			return Math.Max(0, (p - Closest(p0, len > 0 ? axis / len : Vector3.up, len, p)).magnitude - r);
		}

		static Vector3 Closest(Vector3 p0, Vector3 axis, float len, Vector3 p)
		{
			return p0 + axis * Mathf.Clamp(Vector3.Dot(p - p0, axis), 0, len);
		}

		internal static float MaxAbs(float a, float b) { return Math.Max(Math.Abs(a), Math.Abs(b)); }
	}

	public class BoxCollider : Collider
	{
		/// <summary>
		/// This stub's box is always centred on its transform's position, with no center offset as
		/// Unity's BoxCollider has.
		/// </summary>
		public Vector3 size { get; set; } = Vector3.one;

		internal override bool Hit(Ray ray, out float distance, out Vector3 normal)
		{
			distance = 0;
			normal = Vector3.zero;
			Vector3 s = transform.lossyScale;
			Quaternion inv = Quaternion.Inverse(transform.rotation);
			Vector3 o = inv * (ray.origin - transform.position), d = inv * ray.direction;
			o = new Vector3(o.x / s.x, o.y / s.y, o.z / s.z);
			d = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			float tmin = float.MinValue, tmax = float.MaxValue;
			int axis = 0;
			for (int i = 0; i < 3; i++)
			{
				float half = Math.Abs(size[i]) / 2;
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < -half || o[i] > half) return false;
					continue;
				}
				float t1 = (-half - o[i]) / d[i], t2 = (half - o[i]) / d[i];
				if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
				if (t1 > tmin) { tmin = t1; axis = i; }
				tmax = Math.Min(tmax, t2);
			}
			if (tmin > tmax || tmin < 0) return false;
			Vector3 n = Vector3.zero;
			n[axis] = d[axis] > 0 ? -1 : 1;
			distance = tmin;
			normal = (transform.rotation * new Vector3(n.x / s.x, n.y / s.y, n.z / s.z)).normalized;
			return true;
		}

		internal override float Distance(Vector3 p)
		{
			Vector3 l = transform.InverseTransformPoint(p);
			for (int i = 0; i < 3; i++) l[i] = Mathf.Clamp(l[i], -Math.Abs(size[i]) / 2, Math.Abs(size[i]) / 2);
			return Vector3.Distance(transform.TransformPoint(l), p);
		}
	}

	public class SphereCollider : Collider
	{
		public float radius { get; set; } = 0.5f;

		/// <summary>
		/// The sphere likewise sits at the transform's position in this stub, with no center offset
		/// as Unity's SphereCollider has.
		/// </summary>
		float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * MaxAbs(MaxAbs(s.x, s.y), s.z); } }

		internal override bool Hit(Ray ray, out float distance, out Vector3 normal)
		{
			Vector3 c = transform.position;
			return HitCapsule(ray, c, c, WorldRadius, out distance, out normal);
		}

		internal override float Distance(Vector3 p)
		{
			Vector3 c = transform.position;
			return SegmentDistance(c, c, WorldRadius, p);
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2;
		public int direction { get; set; } = 1;

		void Segment(out Vector3 p0, out Vector3 p1, out float r)
		{
			Vector3 s = transform.lossyScale, c = transform.TransformPoint(center), dir = Vector3.zero;
			dir[direction] = 1;
			r = radius * MaxAbs(s[(direction + 1) % 3], s[(direction + 2) % 3]);
			Vector3 axis = transform.rotation * dir * Math.Max(0, height * Math.Abs(s[direction]) / 2 - r);
			p0 = c - axis;
			p1 = c + axis;
		}

		internal override bool Hit(Ray ray, out float distance, out Vector3 normal)
		{
			Vector3 p0, p1;
			float r;
			Segment(out p0, out p1, out r);
			return HitCapsule(ray, p0, p1, r, out distance, out normal);
		}

		internal override float Distance(Vector3 p)
		{
			Vector3 p0, p1;
			float r;
			Segment(out p0, out p1, out r);
			return SegmentDistance(p0, p1, r, p);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }
		public bool freezeRotation { get; set; }

		public void AddForce(Vector3 force, ForceMode mode)
		{
			// This stub only scales Force by Time.deltaTime and has no mass, whereas Unity divides
			// Force by the body's mass and applies it over the fixed time step.
			if (mode == ForceMode.Force) force = force * Time.deltaTime;
			velocity += force;
		}

		// not kinematic: falls under gravity, moved by its velocity, until it lies on the ground (the plane y 0, as no level geometry is written)
		internal void Fall()
		{
			velocity += new Vector3(0, -9.81f, 0) * Time.deltaTime;
			Vector3 p = transform.position + velocity * Time.deltaTime;
			if (p.y <= 0)
			{
				p.y = 0;
				velocity = Vector3.zero;
			}
			transform.position = p;
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }

		// nearest enabled collider on an active object whose layer is in the mask
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			foreach (Collider c in Host.Active<Collider>())
			{
				float d;
				Vector3 n;
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0 || !c.Hit(ray, out d, out n) || d > distance) continue;
				if (hitInfo.collider == null || d < hitInfo.distance)
					hitInfo = new RaycastHit { point = ray.GetPoint(d), normal = n, distance = d, collider = c };
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, -1); }

		// enabled colliders on active objects whose shape reaches the sphere
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			return Host.Active<Collider>().FindAll(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && c.Distance(position) <= radius).ToArray();
		}
	}
}
