// Stand-in for the Unity engine: game objects and the components the scripts use, written from what
// the scripts call. Not the engine's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		public static void Destroy(Object o) { Engine.destroyed.Add(o); }
		/// <summary>
		/// Unity's DontDestroyOnLoad also takes a component and keeps its game object; this stub
		/// casts to GameObject, so a component throws.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) { ((GameObject)o).kept = true; }
	}

	public class GameObject : Object {
		internal bool kept;
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.live.Add(this); }
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this, name = name }; components.Add(c); return c; }
		public T GetComponent<T>() where T : Component { return GetComponents<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() where T : Component {
			return GetComponent<T>() ?? Engine.live.Where(g => g.transform.parent == transform)
				.Select(g => g.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}
		/// <summary>
		/// Matches the exact name only; Unity's Find also takes paths and skips inactive objects.
		/// </summary>
		public static GameObject Find(string name) { return Engine.live.FirstOrDefault(g => g.name == name); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Transform parent;
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour {
		internal bool started;
		// The engine calls a script's event methods by name, private ones too.
		internal void Send(string message, params object[] args) {
			var m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(this, args);
		}
	}

	public class AudioClip : Object { }
	public class Texture : Object { }
	public class GUISkin : Object { }

	public class AudioSource : Component {
		public float volume = 1f;
		public List<string> played = new List<string>();
		public void PlayOneShot(AudioClip clip) { played.Add(clip.name); Console.WriteLine("sound " + clip.name + " from " + gameObject.name); }
	}

	public class Animator : Component {
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.ContainsKey(name) && bools[name]; }
	}

	public class Light : Component { public float intensity = 1f; }

	public class SpriteRenderer : Component {
		public Color color = new Color(1f, 1f, 1f);
		public bool enabled = true;
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float drag;
		internal Vector2 force;
		public void AddForce(Vector2 f) { force = force + f; }
	}

	public class Collider2D : Component { }

	public class Collision2D { public GameObject gameObject; }
}
