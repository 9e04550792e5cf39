// Stand-in for the UnityEngine engine, which cannot be had here: the frame loop that sends the
// engine's messages, coroutines, invokes, plain 2D physics and scene loading. Its public members
// are the host's side (not engine API): the example program and the tests use them to register
// scenes, step frames, feed input and read what is on screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Step = 0.02f;
		public static bool quit;
		internal static string pendingLevel;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<Timer> timers = new List<Timer> ();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly HashSet<Tuple<Collider2D, Collider2D>> contacts = new HashSet<Tuple<Collider2D, Collider2D>> ();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo> ();
		static bool loading;
		static GameObject mouseDown, mouseUp;

		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public float at;
		}

		class Timer
		{
			public MonoBehaviour owner;
			public Action act;
			public float at, repeat;
		}

		/// <summary>Forgets every scene, object and setting, and loads the first scene.</summary>
		public static void Start (Dictionary<string, Action> sceneBuilders, string first)
		{
			objects.Clear ();
			scenes.Clear ();
			foreach (KeyValuePair<string, Action> s in sceneBuilders)
				scenes [s.Key] = s.Value;
			Input.keys.Clear ();
			Input.buttons.Clear ();
			Input.touchFrames.Clear ();
			mouseDown = mouseUp = null;
			Time.time = 0f;
			Time.timeScale = 1f;
			Physics2D.gravity = new Vector2 (0f, -9.81f);
			Application.platform = RuntimePlatform.Android;
			Screen.width = 1280;
			Screen.height = 720;
			quit = false;
			pendingLevel = first;
			Load ();
		}

		/// <summary>Keeps a prefab out of the scene: only its copies take part.</summary>
		public static GameObject Prefab (GameObject prefab)
		{
			foreach (Transform child in prefab.transform)
				Prefab (child.gameObject);
			objects.Remove (prefab);
			return prefab;
		}

		public static void PressKey (KeyCode key) { Input.keys.Add (key); }

		public static void HoldButton (string button, bool held)
		{
			if (held)
				Input.buttons.Add (button);
			else
				Input.buttons.Remove (button);
		}

		public static void AddTouch (float x, float y, TouchPhase phase, int frames)
		{
			Touch touch = new Touch { position = new Vector2 (x, y), phase = phase };
			Input.touchFrames.Add (new KeyValuePair<Touch, int> (touch, frames));
		}

		/// <summary>Presses the mouse on the active object of that name in the next frame and
		/// releases it in the frame after.</summary>
		public static bool Click (string name)
		{
			mouseDown = GameObject.Find (name);
			return mouseDown;
		}

		/// <summary>The objects active in the scene, in the order they were made.</summary>
		public static GameObject[] Active ()
		{
			return objects.Where (g => g.activeInHierarchy).ToArray ();
		}

		/// <summary>One line of what an object draws: sprite, text, texture, rotation.</summary>
		public static string Describe (GameObject g)
		{
			string line = g.name + " " + g.transform.position;
			SpriteRenderer sprite = g.GetComponent<SpriteRenderer> ();
			if (sprite && sprite.enabled && sprite.sprite)
				line += " sprite " + sprite.sprite.name;
			if (g.guiText && g.guiText.enabled)
				line += " text \"" + g.guiText.text + "\"";
			GUITexture texture = g.GetComponent<GUITexture> ();
			if (texture && texture.texture)
				line += " texture " + texture.texture.name + " width " + texture.pixelInset.width;
			if (g.transform.angle != 0f)
				line += " rotation " + g.transform.angle;
			return line;
		}

		public static void Frame ()
		{
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live (false)) {
				b.started = true;
				Send (b, "Start");
			}
			if (Time.timeScale > 0f) {
				foreach (MonoBehaviour b in Live (true))
					Send (b, "FixedUpdate");
				Physics ();
			}
			if (mouseUp)
				SendAll (mouseUp, "OnMouseUp", null);
			mouseUp = mouseDown;
			if (mouseDown)
				SendAll (mouseDown, "OnMouseDown", null);
			mouseDown = null;
			foreach (MonoBehaviour b in Live (true))
				Send (b, "Update");
			foreach (Routine r in routines.ToArray ())
				if (routines.Contains (r) && Time.time + 0.001f >= r.at)
					Advance (r);
			foreach (Timer t in timers.ToArray ())
				if (Time.time + 0.001f >= t.at) {
					if (t.repeat > 0f)
						t.at += t.repeat;
					else
						timers.Remove (t);
					if (!t.owner || !t.owner.destroyed)
						t.act ();
				}
			Input.keys.Clear ();
			for (int i = Input.touchFrames.Count - 1; i >= 0; i--) {
				KeyValuePair<Touch, int> t = Input.touchFrames [i];
				Input.touchFrames.RemoveAt (i);
				if (t.Value > 1)
					Input.touchFrames.Insert (i, new KeyValuePair<Touch, int> (t.Key, t.Value - 1));
			}
			if (pendingLevel != null)
				Load ();
		}

		static void Load ()
		{
			foreach (GameObject g in objects.ToArray ())
				g.Kill ();
			routines.Clear ();
			timers.Clear ();
			contacts.Clear ();
			Application.loadedLevelName = pendingLevel;
			loading = true;
			scenes [pendingLevel] ();
			loading = false;
			pendingLevel = null;
			foreach (GameObject g in objects.ToArray ())
				if (!g.transform.parent)
					Enable (g);
		}

		// Start comes before any other message of a behaviour.
		static IEnumerable<MonoBehaviour> Live (bool started)
		{
			foreach (GameObject g in objects.ToArray ())
				foreach (Component c in g.components.ToArray ())
					if (Listens (c) && ((MonoBehaviour)c).started == started)
						yield return (MonoBehaviour)c;
		}

		// Messages go only to enabled behaviours of active objects.
		static bool Listens (Component c)
		{
			return c is MonoBehaviour && ((MonoBehaviour)c).enabled && !c.destroyed && c.gameObject.activeInHierarchy;
		}

		/// <summary>Sends a message by name, to a private method too, as the engine does.</summary>
		internal static object Send (Component c, string message, object arg = null)
		{
			Tuple<Type, string> key = Tuple.Create (c.GetType (), message);
			MethodInfo m;
			if (!methods.TryGetValue (key, out m))
				methods [key] = m = c.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return null;
			object[] args = m.GetParameters ().Length == 0 ? null : new[] { arg };
			return m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static void SendAll (GameObject g, string message, object arg)
		{
			foreach (Component c in g.components.ToArray ())
				if (Listens (c))
					Send (c, message, arg);
		}

		/// <summary>OnEnable to each enabled behaviour that is now active, once the scene is built.</summary>
		internal static void Enable (GameObject g)
		{
			if (loading || !g.activeInHierarchy)
				return;
			SendAll (g, "OnEnable", null);
			foreach (Transform child in g.transform)
				Enable (child.gameObject);
		}

		internal static void StartRoutine (MonoBehaviour owner, string name, object arg)
		{
			Routine r = new Routine { owner = owner, name = name, body = (IEnumerator)Send (owner, name, arg) };
			routines.Add (r);
			Advance (r);
		}

		// A routine ends with its method, when stopped, or when its object is no longer active.
		static void Advance (Routine r)
		{
			if (!r.owner.gameObject.activeInHierarchy || !r.body.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.at = Time.time + (wait != null ? wait.seconds : Step / 2f);
		}

		internal static void Schedule (MonoBehaviour owner, float delay, float repeat, Action act)
		{
			timers.Add (new Timer { owner = owner, at = Time.time + delay, repeat = repeat, act = act });
		}

		static void Physics ()
		{
			float dt = Time.deltaTime;
			BoxCollider2D[] boxes = objects.Where (g => g.activeInHierarchy)
				.Select (g => g.GetComponent<BoxCollider2D> ()).Where (b => b && b.enabled).ToArray ();
			foreach (GameObject g in objects.ToArray ()) {
				Rigidbody2D body = g.GetComponent<Rigidbody2D> ();
				if (!body || body.isKinematic || !g.activeInHierarchy)
					continue;
				body.velocity = body.velocity + (Physics2D.gravity + body.force) * dt;
				body.force = Vector2.zero;
				g.transform.position = g.transform.position + new Vector3 (body.velocity.x, body.velocity.y, 0f) * dt;
				BoxCollider2D own = g.GetComponent<BoxCollider2D> ();
				if (own && !own.isTrigger)
					foreach (BoxCollider2D other in boxes)
						if (other.gameObject != g && !other.isTrigger && !other.rigidbody2D)
							PushOut (body, own, other);
			}
			foreach (Tuple<Collider2D, Collider2D> pair in contacts.ToArray ())
				if (!boxes.Contains (pair.Item1) || !boxes.Contains (pair.Item2))
					contacts.Remove (pair);
			// Pairs where at least one side has a body, each pair once.
			foreach (BoxCollider2D a in boxes)
				foreach (BoxCollider2D b in boxes)
					if (a.rigidbody2D && a.gameObject != b.gameObject && (!b.rigidbody2D || a.GetHashCode () < b.GetHashCode ()))
						Contact (a, b);
		}

		static float Overlap (BoxCollider2D a, BoxCollider2D b, bool vertical)
		{
			Vector3 d = a.transform.position - b.transform.position;
			return vertical ? (a.size.y + b.size.y) / 2f - Math.Abs (d.y) : (a.size.x + b.size.x) / 2f - Math.Abs (d.x);
		}

		// A solid collider keeps a body out of it, along the shorter way.
		static void PushOut (Rigidbody2D body, BoxCollider2D own, BoxCollider2D other)
		{
			float px = Overlap (own, other, false), py = Overlap (own, other, true);
			if (px <= 0f || py <= 0f)
				return;
			Vector3 p = body.transform.position, d = p - other.transform.position;
			if (px < py) {
				p.x += d.x < 0f ? -px : px;
				body.velocity = new Vector2 (0f, body.velocity.y);
			} else {
				p.y += d.y < 0f ? -py : py;
				body.velocity = new Vector2 (body.velocity.x, 0f);
			}
			body.transform.position = p;
		}

		static void Contact (BoxCollider2D a, BoxCollider2D b)
		{
			bool touching = Overlap (a, b, false) > -0.01f && Overlap (a, b, true) > -0.01f;
			Tuple<Collider2D, Collider2D> key = Tuple.Create<Collider2D, Collider2D> (a, b);
			string phase = touching && contacts.Add (key) ? "Enter" : !touching && contacts.Remove (key) ? "Exit" : null;
			if (phase == null)
				return;
			if (a.isTrigger || b.isTrigger) {
				SendAll (a.gameObject, "OnTrigger" + phase + "2D", b);
				SendAll (b.gameObject, "OnTrigger" + phase + "2D", a);
			} else if (phase == "Enter") {
				SendAll (a.gameObject, "OnCollisionEnter2D", new Collision2D { collider = b });
				SendAll (b.gameObject, "OnCollisionEnter2D", new Collision2D { collider = a });
			}
		}
	}
}
