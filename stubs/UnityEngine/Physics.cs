// Stand-in for the Unity 4 engine (UnityEngine): colliders with world bounds, Rigidbody, trigger messages, RaycastAll against bounds, LayerMask. Not the real engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		bool colliderEnabled = true;
		public bool enabled { get { return colliderEnabled; } set { colliderEnabled = value; } }
		public bool isTrigger;
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parentT) { Rigidbody r = t.go.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
		}
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		// world AABB of a local box (center, half size) under this transform's rotation and lossy scale
		internal Bounds WorldBox(Vector3 center, Vector3 half)
		{
			Vector3 s = transform.lossyScale;
			half = new Vector3(Mathf.Abs(half.x * s.x), Mathf.Abs(half.y * s.y), Mathf.Abs(half.z * s.z));
			Quaternion r = transform.rotation;
			Vector3 ax = r * Vector3.right, ay = r * Vector3.up, az = r * Vector3.forward;
			Vector3 ext = new Vector3(
				Mathf.Abs(ax.x) * half.x + Mathf.Abs(ay.x) * half.y + Mathf.Abs(az.x) * half.z,
				Mathf.Abs(ax.y) * half.x + Mathf.Abs(ay.y) * half.y + Mathf.Abs(az.y) * half.z,
				Mathf.Abs(ax.z) * half.x + Mathf.Abs(ay.z) * half.y + Mathf.Abs(az.z) * half.z);
			return new Bounds(transform.TransformPoint(center), ext * 2f);
		}
		internal float MaxScale { get { Vector3 s = transform.lossyScale; return Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		public override Bounds bounds { get { return WorldBox(center, size * 0.5f); } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public override Bounds bounds { get { float r = radius * MaxScale; return new Bounds(transform.TransformPoint(center), new Vector3(r, r, r) * 2f); } }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;
		public override Bounds bounds
		{
			get
			{
				Vector3 half = new Vector3(radius, radius, radius);
				half[direction] = Mathf.Max(radius, height * 0.5f);
				return WorldBox(center, half);
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero;
		public float mass = 1f;
		public RigidbodyConstraints constraints;
	}

	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8 }

	public struct RaycastHit
	{
		public Collider collider;
	}

	public struct LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "", "", "", "NGUI" };
		public static int NameToLayer(string name) { return System.Array.IndexOf(names, name); }
		public static string LayerToName(int layer) { return layer >= 0 && layer < names.Length ? names[layer] : ""; }
	}

	public sealed class Physics
	{
		/// <summary>
		/// Unlike Unity, which tests each collider's real shape, hits are found against each active
		/// collider's world bounding box. There is no layer mask, and each RaycastHit carries only
		/// the collider, with no point or distance.
		/// </summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance = float.PositiveInfinity)
		{
			var hits = new List<RaycastHit>();
			Vector3 d = direction.normalized;
			foreach (Collider c in Active())
			{
				float t;
				if (RayBox(origin, d, c.bounds, out t) && t <= distance)
					hits.Add(new RaycastHit { collider = c });
			}
			return hits.ToArray();
		}

		static bool RayBox(Vector3 o, Vector3 d, Bounds b, out float t)
		{
			float tmin = 0f, tmax = float.PositiveInfinity;
			Vector3 mn = b.min, mx = b.max;
			t = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1e-8f) { if (o[i] < mn[i] || o[i] > mx[i]) return false; continue; }
				float t1 = (mn[i] - o[i]) / d[i], t2 = (mx[i] - o[i]) / d[i];
				if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
				tmin = Mathf.Max(tmin, t1); tmax = Mathf.Min(tmax, t2);
				if (tmin > tmax) return false;
			}
			t = tmin;
			return true;
		}

		static List<Collider> Active()
		{
			var res = new List<Collider>();
			Engine.colliders.RemoveAll(c => c.destroyed);
			foreach (Collider c in Engine.colliders)
				if (c.enabled && c.go.IsLive && c.go.activeInHierarchy) res.Add(c);
			return res;
		}

		static Dictionary<(int, int), (Collider, Collider)> touching = new Dictionary<(int, int), (Collider, Collider)>();

		// one fixed step: move bodies by velocity, then trigger enter/stay/exit
		internal static void Step(float dt)
		{
			// Unlike Unity, bodies get no gravity, drag or collision response: each live body only
			// moves by velocity times dt, and solid colliders pass through each other.
			Engine.bodies.RemoveAll(r => r.destroyed);
			foreach (Rigidbody rb in Engine.bodies.ToArray())
				if (!rb.destroyed && rb.go.IsLive && rb.go.activeInHierarchy && rb.velocity != Vector3.zero)
					rb.transform.position += Vector3.Scale(rb.velocity, new Vector3((rb.constraints & RigidbodyConstraints.FreezePositionX) != 0 ? 0 : 1,
						(rb.constraints & RigidbodyConstraints.FreezePositionY) != 0 ? 0 : 1, (rb.constraints & RigidbodyConstraints.FreezePositionZ) != 0 ? 0 : 1)) * dt;

			List<Collider> cs = Active();
			var boxes = new Bounds[cs.Count];
			var rbs = new Rigidbody[cs.Count];
			for (int i = 0; i < cs.Count; i++) { boxes[i] = cs[i].bounds; rbs[i] = cs[i].attachedRigidbody; }
			var now = new Dictionary<(int, int), (Collider, Collider)>();
			var events = new List<(Collider, Collider, string)>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
				{
					if (!cs[i].isTrigger && !cs[j].isTrigger) continue;
					if (rbs[i] == null && rbs[j] == null) continue;
					if (rbs[i] != null && rbs[i] == rbs[j]) continue;
					// Overlap is tested on world bounding boxes, not on shapes as in Unity, so
					// triggers can fire early, for example at the corners of a sphere's box.
					if (!boxes[i].Intersects(boxes[j])) continue;
					var key = (cs[i].instanceId, cs[j].instanceId);
					now[key] = (cs[i], cs[j]);
					events.Add((cs[i], cs[j], touching.ContainsKey(key) ? "OnTriggerStay" : "OnTriggerEnter"));
				}
			foreach (var kv in touching)
				if (!now.ContainsKey(kv.Key) && Valid(kv.Value.Item1) && Valid(kv.Value.Item2)) events.Add((kv.Value.Item1, kv.Value.Item2, "OnTriggerExit"));
			touching = now;
			foreach (var e in events)
			{
				Send(e.Item1, e.Item2, e.Item3);
				Send(e.Item2, e.Item1, e.Item3);
			}
		}

		static bool Valid(Collider c) { return !c.destroyed && c.enabled && c.go.IsLive && c.go.activeInHierarchy; }

		static void Send(Collider self, Collider other, string message)
		{
			if (self.destroyed || other.destroyed) return;
			Engine.SendToObject(self.go, message, other);
			Rigidbody rb = self.attachedRigidbody;
			if (rb != null && rb.go != self.go) Engine.SendToObject(rb.go, message, other);
		}
	}
}
