// Stand-in for Unity (UnityEngine), which can't run here: GUI, input, time, storage, audio,
// physics, terrain and the device calls, as the game's scripts call them. Outside actions (links,
// quitting, the activity indicator, Android intents) are printed and kept by Engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

public class Texture : Object {
	public Texture(string name) { this.name = name; }
}
public class Texture2D : Texture {
	public Texture2D(string name) : base(name) {}
}
public class GUIStyle {
	public string name;
}
public class GUISkin : Object {
	public GUIStyle[] customStyles;
}

// Each control drawn is recorded by Engine; a button returns true when it takes a click.
public static class GUI {
	public static GUISkin skin;
	public static bool Button(Rect position, string text, GUIStyle style = null) { return Engine.Draw("Button", position, text, null, style); }
	public static bool Button(Rect position, Texture image, GUIStyle style = null) { return Engine.Draw("Button", position, null, image, style); }
	public static void Label(Rect position, string text, GUIStyle style) { Engine.Draw("Label", position, text, null, style); }
	public static void DrawTexture(Rect position, Texture image) { Engine.Draw("Texture", position, null, image, null); }
}

public static class Screen {
	public static int width { get { return 800; } }
	public static int height { get { return 480; } }
	public static int sleepTimeout;
}
public static class SleepTimeout {
	public const int NeverSleep = -1;
}

public enum KeyCode { None, Escape }
public static class Input {
	public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
}

public static class Time {
	public static float time { get; internal set; }
	public static float deltaTime { get; internal set; }
}

public static class Random {
	internal static System.Random rng = new System.Random();
	// The int form excludes max.
	public static int Range(int min, int max) { return max > min ? rng.Next(min, max) : min; }
	public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
}

// Kept in memory, written by Save to a file in the current folder and read back at first use.
public static class PlayerPrefs {
	const string File = "PlayerPrefs.txt";
	static Dictionary<string, object> prefs;

	static Dictionary<string, object> Prefs {
		get {
			if(prefs == null) {
				prefs = new Dictionary<string, object>();
				if(System.IO.File.Exists(File))
					foreach(string[] p in System.IO.File.ReadAllLines(File).Select(l => l.Split('\t')))
						prefs[p[0]] = p[1] == "int" ? int.Parse(p[2]) : (object)p[2];
			}
			return prefs;
		}
	}

	public static int GetInt(string key, int defaultValue) { return Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
	public static string GetString(string key, string defaultValue = "") { return Prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
	public static void SetInt(string key, int value) { Prefs[key] = value; }
	public static void SetString(string key, string value) { Prefs[key] = value; }
	public static void Save() { System.IO.File.WriteAllLines(File, Prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value)); }
	public static void DeleteAll() { prefs = new Dictionary<string, object>(); }
}

public static class Application {
	public static void OpenURL(string url) { Engine.Action("Open URL " + url); }
	public static void Quit() { Engine.Action("Quit"); }
	// The scene is swapped at the end of the frame.
	public static void LoadLevel(string name) { Engine.Load(name); }
}

public enum AndroidActivityIndicatorStyle { Large }
public static class Handheld {
	public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { Engine.Action("Activity indicator style " + style); }
	public static void StartActivityIndicator() { Engine.Action("Activity indicator started"); }
}

// A Java object by name: it keeps the calls made on it, and a void call on it is an outside action.
public class AndroidJavaObject {
	string className;
	List<string> calls = new List<string>();

	public AndroidJavaObject(string className, params object[] args) { this.className = className; }
	public void Call(string methodName, params object[] args) { Engine.Action("Android " + className + "." + methodName + "(" + string.Join(", ", args) + ")"); }
	public T Call<T>(string methodName, params object[] args) {
		calls.Add(methodName + "(" + string.Join(", ", args) + ")");
		return (T)(object)this;
	}
	public T GetStatic<T>(string fieldName) {
		string name = className + "." + fieldName;
		return typeof(T) == typeof(string) ? (T)(object)name : (T)(object)new AndroidJavaObject(name);
	}
	public override string ToString() { return className + " {" + string.Join(", ", calls) + "}"; }
}
public class AndroidJavaClass : AndroidJavaObject {
	public AndroidJavaClass(string className) : base(className) {}
}

// Audio is state only: what is playing.
public class AudioClip : Object {
	public AudioClip(string name) { this.name = name; }
}
public class AudioSource : Behaviour {
	public AudioClip clip, lastOneShot;
	public bool isPlaying;
	public void Play() { isPlaying = true; }
	public void Stop() { isPlaying = false; }
	public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
}
public static class AudioListener {
	public static bool pause;
}

public class Animation : Behaviour {
	public string playing;
	public bool Play(string animation) { playing = animation; return true; }
}

public class Camera : Behaviour {
	public static Camera main { get { return Engine.Active<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); } }
}

// Records the spheres drawn, with their colour.
public static class Gizmos {
	public static Color color;
	public static List<(Vector3 center, float radius, Color color)> drawn = new List<(Vector3, float, Color)>();
	public static void DrawWireSphere(Vector3 center, float radius) { drawn.Add((center, radius, color)); }
}

public class TooltipAttribute : Attribute {
	public TooltipAttribute(string tooltip) {}
}

public class WaitForSeconds {
	public float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

// Plain physics: a velocity moved each frame, and sphere colliders.
public class Rigidbody : Component {
	public Vector3 velocity;
	public float mass = 1;
	public void AddForce(Vector3 force) { velocity += force * (Time.deltaTime / mass); }
}
public class Collider : Component {
	public float radius = 0.5f;
	public bool isTrigger;
}
public struct RaycastHit {
	public Collider collider;
}
public static class Physics {
	// The nearest active collider along the ray, leaving out one that the ray starts in.
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
		hitInfo = new RaycastHit();
		Vector3 d = direction.normalized;
		float best = float.MaxValue;
		foreach(Collider c in Engine.Active<Collider>()) {
			Vector3 o = origin - c.transform.position;
			float b = Vector3.Dot(o, d), q = Vector3.Dot(o, o) - c.radius * c.radius, disc = b * b - q;
			if(q <= 0 || b > 0 || disc < 0) continue;
			float t = -b - MathF.Sqrt(disc);
			if(t >= best) continue;
			best = t;
			hitInfo.collider = c;
		}
		return hitInfo.collider != null;
	}
}

// Heights sampled from a grid of 0..1 values scaled by size.y; trees at normalized positions.
public class Terrain : Behaviour {
	public TerrainData terrainData;
	public static Terrain activeTerrain { get { return Engine.Active<Terrain>().FirstOrDefault(); } }

	public float SampleHeight(Vector3 worldPosition) {
		float[,] h = terrainData.heights;
		Vector3 local = worldPosition - transform.position;
		float u = Math.Clamp(local.x / terrainData.size.x, 0f, 1f) * (h.GetLength(1) - 1);
		float v = Math.Clamp(local.z / terrainData.size.z, 0f, 1f) * (h.GetLength(0) - 1);
		int x = Math.Min((int)u, h.GetLength(1) - 2), z = Math.Min((int)v, h.GetLength(0) - 2);
		float fx = u - x, fz = v - z;
		float near = h[z, x] + (h[z, x + 1] - h[z, x]) * fx, far = h[z + 1, x] + (h[z + 1, x + 1] - h[z + 1, x]) * fx;
		return (near + (far - near) * fz) * terrainData.size.y;
	}
}
public class TerrainData {
	public Vector3 size;
	public float[,] heights;
	public TreeInstance[] treeInstances;
}
public struct TreeInstance {
	public Vector3 position;
}
}
