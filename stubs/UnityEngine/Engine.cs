// Stand-in for the Unity engine: the player loop that keeps the live objects, loads scenes, runs
// frames and delivers 2D contacts. Not the engine's code. The host calls Load, Frame and Contact.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		public static Action<int> build;
		public static bool quit;
		internal static List<GameObject> live = new List<GameObject>();
		internal static List<Object> destroyed = new List<Object>();
		static List<Action> contacts = new List<Action>();

		static List<T> All<T>() where T : Component { return live.ToList().SelectMany(g => g.GetComponents<T>()).ToList(); }

		// Every object not kept by DontDestroyOnLoad goes; the host's builder makes scene n.
		public static void Load(int n) {
			foreach (var g in live.Where(g => !g.kept).ToList()) Remove(g);
			Application.loadedLevel = n;
			build(n);
		}

		static void Remove(Object o) {
			var c = o as Component;
			if (c != null) { c.gameObject.components.Remove(c); return; }
			if (!live.Remove((GameObject)o)) return;
			foreach (var b in ((GameObject)o).GetComponents<MonoBehaviour>()) b.Send("OnDestroy");
		}

		public static void Frame() {
			foreach (var b in All<MonoBehaviour>().Where(b => !b.started)) { b.started = true; b.Send("Start"); }
			float dt = Time.deltaTime;
			foreach (var r in All<Rigidbody2D>()) {
				r.velocity = (r.velocity + r.force * dt) * (1f / (1f + r.drag * dt));
				var p = r.transform.position;
				r.transform.position = new Vector3(p.x + r.velocity.x * dt, p.y + r.velocity.y * dt, p.z);
				r.force = new Vector2();
			}
			foreach (var c in contacts) c();
			contacts.Clear();
			foreach (var b in All<MonoBehaviour>()) b.Send("Update");
			GUI.drawing = new List<string>();
			foreach (var b in All<MonoBehaviour>()) b.Send("OnGUI");
			GUI.drawn = GUI.drawing;
			GUI.clicked = null;
			GUI.slides.Clear();
			Input.pressed.Clear();
			foreach (var o in destroyed) Remove(o);
			destroyed.Clear();
			if (Application.toLoad >= 0) { int n = Application.toLoad; Application.toLoad = -1; Load(n); }
		}

		// A contact between the objects named a and b in the next frame, with the message the scripts
		// get: OnTriggerEnter2D, OnTriggerExit2D or OnCollisionEnter2D. Only bodies with a Collider2D touch.
		public static void Contact(string message, string a, string b) {
			contacts.Add(() => {
				GameObject ga = GameObject.Find(a), gb = GameObject.Find(b);
				if (ga == null || gb == null || ga.GetComponent<Collider2D>() == null || gb.GetComponent<Collider2D>() == null) return;
				Deliver(message, ga, gb);
				Deliver(message, gb, ga);
			});
		}

		static void Deliver(string message, GameObject to, GameObject from) {
			object arg = message == "OnCollisionEnter2D" ? new Collision2D { gameObject = from } : (object)from.GetComponent<Collider2D>();
			foreach (var b in to.GetComponents<MonoBehaviour>()) b.Send(message, arg);
		}
	}
}
