// Stand-in for the Unity 4 engine's physics (namespace UnityEngine): axis-aligned box colliders,
// raycasts, and the trigger and collision messages of colliders that begin to overlap.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = Vector3.one;

		internal Vector3 min { get { return Bound(-1); } }
		internal Vector3 max { get { return Bound(1); } }

		/// <summary>
		/// The box stays axis-aligned and centred on the object's position, ignoring rotation. A
		/// Unity BoxCollider also has a center offset and turns with its transform.
		/// </summary>
		Vector3 Bound(float side)
		{
			Vector3 s = transform.lossyScale, half = Vector3.Scale(size, s) * 0.5f;
			return transform.position + new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z)) * side;
		}
	}

	public class BoxCollider : Collider { }

	public class Collision
	{
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		internal Collision(Collider other) { collider = other; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		static List<Collider> Live()
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = float.PositiveInfinity)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, distance);
		}

		// The nearest collider that the ray enters within the distance; one that holds the origin
		// is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			Vector3 d = direction.normalized;
			if (d.magnitude == 0) return false;
			foreach (var c in Live())
			{
				float near = 0, far = float.PositiveInfinity;
				float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
				float[] lo = { c.min.x, c.min.y, c.min.z }, hi = { c.max.x, c.max.y, c.max.z };
				bool inside = true;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					inside &= o[i] > lo[i] && o[i] < hi[i];
					if (dir[i] == 0)
					{
						if (o[i] < lo[i] || o[i] > hi[i]) far = -1;
						continue;
					}
					float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (inside || near > far || near > distance || near >= hitInfo.distance) continue;
				hitInfo = new RaycastHit { collider = c, distance = near, point = origin + d * near };
			}
			return hitInfo.collider != null;
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		// Pairs that began to overlap this frame get OnTriggerEnter when one is a trigger, else
		// OnCollisionEnter, on both objects.
		internal static void Contacts()
		{
			var live = Live();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
					if (Overlap(live[i], live[j]))
						now.Add(live[i].id < live[j].id ? Tuple.Create(live[i], live[j]) : Tuple.Create(live[j], live[i]));
			var began = now.Where(p => !touching.Contains(p)).ToList();
			touching = now;
			// Only Enter messages are sent, and with no Rigidbody check. Unity also sends Stay and
			// Exit messages, and raises contacts only when one of the pair has a Rigidbody.
			foreach (var p in began)
			{
				if (p.Item1.isTrigger || p.Item2.isTrigger)
				{
					p.Item1.gameObject.SendMessage("OnTriggerEnter", p.Item2);
					p.Item2.gameObject.SendMessage("OnTriggerEnter", p.Item1);
				}
				else
				{
					p.Item1.gameObject.SendMessage("OnCollisionEnter", new Collision(p.Item2));
					p.Item2.gameObject.SendMessage("OnCollisionEnter", new Collision(p.Item1));
				}
			}
		}
	}
}
