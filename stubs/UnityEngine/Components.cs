// Stand-in for the UnityEngine engine, which cannot be had here: the built-in components and
// assets that the game's scripts use, in their plainest working form. Art and sound are blank
// named placeholders; a sound that would play prints one line naming its clip.
using System;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite (string name) { this.name = name; }
	}

	public class Texture2D : Object
	{
		public Texture2D (string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public AudioClip (string name) { this.name = name; }
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Behaviour
	{
		public Material material = new Material ();
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	/// <summary>
	/// An empty component that emits and draws nothing, unlike Unity's ParticleSystem, which
	/// simulates particles.
	/// </summary>
	public class ParticleSystem : Component
	{
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;

		/// <summary>
		/// Only logs the object and trigger names, unlike Unity, where a trigger parameter drives
		/// the animator's transitions.
		/// </summary>
		public void SetTrigger (string name)
		{
			Debug.Log ("[animator] " + gameObject.name + " " + name);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Rect pixelInset;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		void Say (string what)
		{
			Debug.Log ("[sound] " + what + " " + (clip ? clip.name : gameObject.name));
		}

		public void Play () { Say ("play"); }
		public void Pause () { Say ("pause"); }
		public void Stop () { Say ("stop"); }

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			Debug.Log ("[sound] " + (clip ? clip.name : "none"));
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main {
			get {
				GameObject found = Engine.objects.Find (g => g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera> ());
				return found ? found.GetComponent<Camera> () : null;
			}
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		internal Vector2 force;

		public void AddForce (Vector2 force)
		{
			if (!isKinematic)
				this.force = this.force + force;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1f, 1f);
	}

	public class Collision2D
	{
		public Collider2D collider;
	}
}
