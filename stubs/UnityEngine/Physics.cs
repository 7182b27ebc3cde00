// Stand-in for the Unity engine (UnityEngine 4.6): box colliders, rigidbodies without forces,
// trigger and collision messages, and raycasts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// A box: centre and size in the object's space, axis-aligned in the world.
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public bool isTrigger;
		public bool enabled = true;

		public Bounds bounds { get { return transform.Box (center, size); } }

		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody r = t.GetComponent<Rigidbody> ();
					if (r != null)
						return r;
				}
				return null;
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool freezeRotation;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject;
		public Transform transform;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		internal static HashSet<KeyValuePair<Collider, Collider>> contacts = new HashSet<KeyValuePair<Collider, Collider>> ();

		static List<Collider> colliders = new List<Collider> ();
		static List<Bounds> boxes = new List<Bounds> ();
		static List<Rigidbody> bodies = new List<Rigidbody> ();
		static int measured = -1;

		// The enabled colliders of active objects, with their boxes and bodies, once a frame.
		static void Measure (bool again)
		{
			if (measured == Engine.FrameCount && !again)
				return;
			measured = Engine.FrameCount;
			colliders.Clear ();
			boxes.Clear ();
			bodies.Clear ();
			foreach (GameObject go in Engine.objects)
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider && ((Collider)c).enabled) {
							colliders.Add ((Collider)c);
							boxes.Add (((Collider)c).bounds);
							bodies.Add (((Collider)c).attachedRigidbody);
						}
		}

		// After FixedUpdate: the boxes that begin or stop overlapping send their messages.
		internal static void Step ()
		{
			Measure (true);
			List<Collider> all = new List<Collider> (colliders);
			HashSet<Collider> live = new HashSet<Collider> (all);
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					if ((bodies[i] == null && bodies[j] == null) || bodies[i] == bodies[j] || !boxes[i].Intersects (boxes[j]))
						continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider> (a, b);
					now.Add (pair);
					if (!contacts.Contains (pair))
						Contact (a, b, "Enter");
				}
			foreach (KeyValuePair<Collider, Collider> pair in contacts)
				if (!now.Contains (pair) && live.Contains (pair.Key) && live.Contains (pair.Value)
				    && pair.Key.gameObject.activeInHierarchy && pair.Value.gameObject.activeInHierarchy)
					Contact (pair.Key, pair.Value, "Exit");
			contacts = now;
		}

		static void Contact (Collider a, Collider b, string phase)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			Deliver (a, b, trigger, phase);
			Deliver (b, a, trigger, phase);
		}

		// To the behaviours on the collider's object and on its Rigidbody's object.
		static void Deliver (Collider self, Collider other, bool trigger, string phase)
		{
			object arg = other;
			if (!trigger) {
				Rigidbody body = other.attachedRigidbody;
				Collision c = new Collision ();
				c.collider = other;
				c.gameObject = body != null ? body.gameObject : other.gameObject;
				c.transform = c.gameObject.transform;
				arg = c;
			}
			string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
			Rigidbody own = self.attachedRigidbody;
			GameObject[] targets = { self.gameObject, own != null && own.gameObject != self.gameObject ? own.gameObject : null };
			foreach (GameObject go in targets)
				if (go != null && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray ())
						if (c is MonoBehaviour)
							Engine.Send (c, message, arg);
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			// The mask -1 takes in every layer, so colliders on the Ignore Raycast layer are hit
			// as well; Unity's overloads without a mask use DefaultRaycastLayers, which leaves
			// that layer out.
			return Raycast (origin, direction, out hitInfo, float.PositiveInfinity, -1);
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			return Raycast (origin, direction, out hitInfo, distance, -1);
		}

		// The nearest box the ray enters within distance; a ray that starts inside a box does not hit it.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit ();
			Vector3 d = direction.normalized;
			float best = distance;
			Measure (false);
			for (int i = 0; i < colliders.Count; i++) {
				Collider c = colliders[i];
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				Bounds b = boxes[i];
				if (b.Contains (origin))
					continue;
				float enter = Entry (origin, d, b);
				if (enter >= 0 && enter <= best) {
					best = enter;
					hitInfo.collider = c;
					hitInfo.distance = enter;
					hitInfo.point = origin + d * enter;
				}
			}
			return hitInfo.collider != null;
		}

		static float Entry (Vector3 o, Vector3 d, Bounds b)
		{
			float[] org = { o.x, o.y, o.z }, dir = { d.x, d.y, d.z };
			float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
			float tmin = 0, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs (dir[i]) < 1e-9f) {
					if (org[i] < lo[i] || org[i] > hi[i])
						return -1;
					continue;
				}
				float t1 = (lo[i] - org[i]) / dir[i], t2 = (hi[i] - org[i]) / dir[i];
				tmin = Math.Max (tmin, Math.Min (t1, t2));
				tmax = Math.Min (tmax, Math.Max (t1, t2));
			}
			return tmin <= tmax ? tmin : -1;
		}
	}
}
