// Stand-in for the Unity engine (UnityEngine 4.6): objects, game objects, components,
// behaviours and the transform hierarchy, with only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public Object () { }
		// Assets (clips, textures, sprites, materials) are named placeholders made by the host.
		public Object (string name) { objectName = name; }

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool (Object o) { return !IsNull (o); }
		// As Unity: a destroyed object equals null.
		static bool IsNull (Object o) { return (object)o == null || o.destroyed; }
		public static bool operator == (Object a, Object b)
		{
			return IsNull (a) || IsNull (b) ? IsNull (a) && IsNull (b) : (object)a == (object)b;
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return base.Equals (o); }
		public override int GetHashCode () { return base.GetHashCode (); }

		public static void Destroy (Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
				Engine.DestroyObject (go);
			else if (obj is Component)
				Engine.RemoveComponent ((Component)obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
				go = ((Component)target).gameObject;
			if (go != null)
				go.transform.root.gameObject.keep = true;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here: a Component passed as original fails the cast
			// with an InvalidCastException, whereas Unity clones that component's whole object and
			// returns the copy of the component.
			return Engine.Clone ((GameObject)original, position, rotation);
		}

		internal Object ShallowCopy () { return (Object)MemberwiseClone (); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool active = true, keep, prefab;
		internal Transform t;
		public string tag = "Untagged";
		public int layer;

		public GameObject (string name) : base (name)
		{
			t = new Transform ();
			t.owner = this;
			components.Add (t);
			Engine.Register (this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return t; } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (t.parent == null || t.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) { Engine.SetActive (this, value); }

		public T GetComponent<T> () where T : class
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					return c as T;
			return null;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			if (c is Transform) {
				// A RectTransform takes the place of the plain Transform, as in Unity.
				Transform old = t;
				Transform nt = c as Transform;
				nt.owner = this;
				nt.CopyFrom (old);
				components[0] = nt;
				t = nt;
				return c;
			}
			c.owner = this;
			components.Add (c);
			Engine.Added (c);
			return c;
		}

		public static GameObject Find (string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			// A tag that no object carries gives null in this stub, unlike Unity, which throws
			// when the tag is not defined in the project.
			foreach (GameObject go in Engine.objects)
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken, started;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner == null ? null : owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }

		public T GetComponent<T> () where T : class { return owner.GetComponent<T> (); }

		public T GetComponentInChildren<T> () where T : class
		{
			T[] all = GetComponentsInChildren<T> ();
			return all.Length > 0 ? all[0] : null;
		}

		// Depth first, on active objects only, as Unity does without includeInactive.
		public T[] GetComponentsInChildren<T> () where T : class
		{
			List<T> found = new List<T> ();
			Collect (transform, found);
			return found.ToArray ();
		}
		static void Collect<T> (Transform t, List<T> found) where T : class
		{
			if (!t.gameObject.activeInHierarchy)
				return;
			foreach (Component c in t.gameObject.components)
				if (c is T && !c.destroyed)
					found.Add (c as T);
			foreach (Transform child in t.children)
				Collect (child, found);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (awoken && owner != null && owner.activeInHierarchy)
					Engine.Send (this, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine); }
		public void StopAllCoroutines () { Engine.StopCoroutines (this); }
		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal virtual void CopyFrom (Transform o)
		{
			localPosition = o.localPosition;
			localRotation = o.localRotation;
			localScale = o.localScale;
			parentTransform = o.parentTransform;
			children = o.children;
			if (parentTransform != null)
				parentTransform.children[parentTransform.children.IndexOf (o)] = this;
			foreach (Transform c in children)
				c.parentTransform = this;
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = p;
				rotation = r;
			}
		}
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }
		public Transform FindChild (string name)
		{
			// Only the names of direct children are compared, so a path such as "a/b" never
			// matches; Unity's FindChild follows such paths down the hierarchy.
			foreach (Transform c in children)
				if (c.name == name)
					return c;
			return null;
		}

		Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); } }

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}
		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale (lossyScale, p); }
		public Vector3 TransformDirection (Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 l = Quaternion.Inverse (rotation) * (p - position);
			return new Vector3 (l.x / s.x, l.y / s.y, l.z / s.z);
		}
		internal Bounds Box (Vector3 center, Vector3 size)
		{
			Vector3 s = lossyScale;
			return new Bounds (TransformPoint (center), new Vector3 (Math.Abs (size.x * s.x), Math.Abs (size.y * s.y), Math.Abs (size.z * s.z)));
		}

		public void Translate (Vector3 translation) { position = position + rotation * translation; }
		public void Rotate (Vector3 eulers) { localRotation = localRotation * Quaternion.Euler (eulers); }
	}

	// Pivot in the centre: rect is sizeDelta around it; offsetMin is kept as set.
	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 offsetMin;
		public Rect rect { get { return new Rect (-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
		internal override void CopyFrom (Transform o)
		{
			base.CopyFrom (o);
			RectTransform r = o as RectTransform;
			if (r != null) {
				sizeDelta = r.sizeDelta;
				offsetMin = r.offsetMin;
			}
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitFor;
		internal double resumeAt;
		internal int frame;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
