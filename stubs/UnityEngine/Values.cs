// Stand-in for the Unity engine: the value types and the static state the scripts read and set.
// Not the engine's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float k) { return new Vector2(a.x * k, a.y * k); }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		public override string ToString() { return "(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	/// <summary>
	/// Keeps no fields, so control positions are dropped; Unity's Rect stores them.
	/// </summary>
	public struct Rect { public Rect(float x, float y, float width, float height) { } }

	public struct Resolution { public int width, height; }

	public static class Mathf {
		public const float PI = (float)Math.PI;
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public static class Time {
		public static float timeScale = 1f;
		// A fixed frame of 1/60 s, scaled.
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public static class Screen {
		public static int width = 800, height = 600;
		public static bool showCursor = true, fullScreen;
		public static Resolution currentResolution = new Resolution { width = 1920, height = 1080 };
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public static class RenderSettings { public static Color ambientLight; }

	public enum RuntimePlatform { WindowsPlayer, LinuxPlayer }

	public static class Application {
		public static int loadedLevel;
		public static bool isWebPlayer;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		internal static int toLoad = -1;
		public static void LoadLevel(int n) { toLoad = n; }
		public static void Quit() { Engine.quit = true; }
	}

	public static class PlayerPrefs {
		static string path;
		static Dictionary<string, string> keys;
		// The host names the file; its lines are key=value.
		public static void Open(string file) {
			path = file;
			keys = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}
		public static int GetInt(string key) { int v; int.TryParse(Get(key), out v); return v; }
		public static float GetFloat(string key) { float v; float.TryParse(Get(key), out v); return v; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString()); }
		public static void DeleteAll() { keys.Clear(); Save(); }
		static string Get(string key) { return keys.ContainsKey(key) ? keys[key] : null; }
		/// <summary>
		/// Every set rewrites the whole file at once; Unity keeps changes in memory until
		/// PlayerPrefs.Save or quitting.
		/// </summary>
		static void Set(string key, string value) { keys[key] = value; Save(); }
		static void Save() { File.WriteAllLines(path, keys.Select(p => p.Key + "=" + p.Value)); }
	}

	public enum KeyCode { Return, Escape, P }

	public static class Input {
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		// The host presses a key for the next frame and holds an axis until it changes it.
		public static void Press(KeyCode key) { pressed.Add(key); }
		public static void SetAxis(string axis, float value) { axes[axis] = value; }
		public static float GetAxis(string axis) { return axes.ContainsKey(axis) ? axes[axis] : 0f; }
		public static bool GetKey(KeyCode key) { return pressed.Contains(key); }
		/// <summary>
		/// Unity's GetKeyDown is true only in the frame a key goes down, and GetKey while it is
		/// held; here both read the same one-frame press.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
	}

	public static class GUI {
		public static GUISkin skin;
		// What the last OnGUI pass drew, a line a control.
		public static List<string> drawn = new List<string>();
		internal static List<string> drawing = new List<string>();
		internal static string clicked;
		internal static Dictionary<int, float> slides = new Dictionary<int, float>();
		// The host clicks a button by its text, or sets the Nth slider drawn, for the next frame.
		public static void Click(string text) { clicked = text; }
		public static void Slide(int index, float value) { slides[index] = value; }
		public static bool Button(Rect r, string text) { Draw("button " + text); return text == clicked; }
		public static void Label(Rect r, string text) { Draw("label " + text); }
		public static void Box(Rect r, string text) { Draw("box " + text); }
		public static void DrawTexture(Rect r, Texture t) { Draw("texture " + t.name); }
		public static float HorizontalSlider(Rect r, float value, float min, float max) {
			int index = drawing.Count(d => d.StartsWith("slider"));
			if (slides.ContainsKey(index)) value = Math.Clamp(slides[index], min, max);
			Draw("slider " + value);
			return value;
		}
		static void Draw(string control) { drawing.Add(control.Replace("\n", " ") + (skin == null ? "" : " [" + skin.name + "]")); }
	}
}
