// Stand-in for the UnityEngine engine, which cannot be had here: objects, components and their
// lookups, in their plainest working form, written from the game's calls. Not the engine itself.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		// As in the engine, a destroyed object tests as false and equals null.
		public static implicit operator bool (Object o) { return Alive (o); }
		public static bool operator == (Object a, Object b) { return Alive (a) || Alive (b) ? ReferenceEquals (a, b) : true; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }

		/// <summary>
		/// Unlike Unity, which destroys at the end of the current frame, a zero delay here marks
		/// the object destroyed at once, so it already tests as null on the next line.
		/// </summary>
		public static void Destroy (Object obj, float t = 0f)
		{
			if (t > 0f) {
				Engine.Schedule (null, t, 0f, () => Destroy (obj));
				return;
			}
			if (obj is GameObject)
				((GameObject)obj).Kill ();
			else if (Alive (obj))
				((Component)obj).gameObject.components.Remove ((Component)obj);
			obj.destroyed = true;
		}

		/// <summary>
		/// Only a GameObject can be copied here, since any other original fails the cast, where
		/// Unity also accepts a component; the rotation is ignored.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Clone ();
			copy.transform.position = position;
			Engine.Enable (copy);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal bool activeSelf = true;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
		}

		public GUIText guiText { get { return GetComponent<GUIText> (); } }

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy)
				Engine.Enable (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find (g => g.name == name && g.activeInHierarchy);
		}

		internal void Kill ()
		{
			foreach (Transform child in transform)
				child.gameObject.Kill ();
			transform.parent = null;
			destroyed = true;
			components.ForEach (c => c.destroyed = true);
			Engine.objects.Remove (this);
		}

		internal GameObject Clone ()
		{
			GameObject copy = new GameObject (name);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
				if (c != transform)
					copy.components.Add (c.CopyTo (copy));
			foreach (Transform child in transform)
				child.gameObject.Clone ().transform.SetParent (copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public bool CompareTag (string tag)
		{
			return gameObject.tag == tag;
		}

		internal virtual Component CopyTo (GameObject owner)
		{
			Component c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component CopyTo (GameObject owner)
		{
			MonoBehaviour b = (MonoBehaviour)base.CopyTo (owner);
			b.started = false;
			return b;
		}

		public void StartCoroutine (string methodName, object value = null)
		{
			Engine.StartRoutine (this, methodName, value);
		}

		public void StopCoroutine (string methodName)
		{
			Engine.routines.RemoveAll (r => r.owner == this && r.name == methodName);
		}

		public void Invoke (string methodName, float time)
		{
			InvokeRepeating (methodName, time, 0f);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.Schedule (this, time, repeatRate, () => Engine.Send (this, methodName));
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Vector3 localPosition;
		internal float angle;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();

		/// <summary>
		/// Only the parent's position is added, with no rotation or scale, unlike Unity's transform
		/// hierarchy.
		/// </summary>
		public Vector3 position {
			get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
			set { localPosition = parentTransform ? value - parentTransform.position : value; }
		}

		// Setting the parent keeps the world position, as the engine does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				SetParent (value);
				position = p;
			}
		}

		internal void SetParent (Transform value)
		{
			if (parentTransform)
				parentTransform.children.Remove (this);
			parentTransform = value;
			if (value)
				value.children.Add (this);
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		/// <summary>
		/// Matches direct children by name only; Unity's lookup also follows paths such as a/b.
		/// </summary>
		public Transform FindChild (string name)
		{
			return children.Find (c => c.gameObject.name == name);
		}

		public void DetachChildren ()
		{
			foreach (Transform child in this)
				child.parent = null;
		}

		public void Translate (Vector3 translation)
		{
			position = position + translation;
		}

		/// <summary>
		/// Only z is kept, as an angle taken modulo 360; Unity rotates on all three axes.
		/// </summary>
		public void Rotate (float x, float y, float z)
		{
			angle = (angle + z) % 360f;
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToArray ().GetEnumerator ();
		}
	}
}
