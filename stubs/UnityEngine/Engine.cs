// Stand-in for Unity (UnityEngine), which can't run here: the host's part that Unity does for a
// game. It keeps the scene and its prefabs, loads scenes registered by name, steps frames (the
// life cycle, Invoke, coroutines, plain physics, the GUI), takes clicks and keys, and keeps the
// outside actions that the game asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Control {
	public string kind, text, style, texture;
	public Rect rect;
	public override string ToString() { return kind + " " + (!string.IsNullOrEmpty(text) ? text : texture ?? style); }
}

public static class Engine {
	public const float Step = 1f / 60f;
	public static string scene;
	public static List<string> actions = new List<string>();
	public static List<Control> controls = new List<Control>();
	internal static List<GameObject> objects = new List<GameObject>();
	internal static List<(MonoBehaviour target, string method, float at, float repeat)> timers = new List<(MonoBehaviour, string, float, float)>();
	static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
	static List<(Object obj, float at)> doomed = new List<(Object, float)>();
	static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
	static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
	static List<Control> drawing = new List<Control>();
	static int holdWake;
	static string loadNext;
	static float? clickX, clickY;
	internal static KeyCode key;

	public static void Register(string name, Action build) { scenes[name] = build; }

	// An outside action: printed as one line and kept where a test can read it.
	public static void Action(string line) {
		Console.WriteLine("> " + line);
		actions.Add(line);
	}

	// Back to a fresh start: game time 0, no scene, prefs and the stand-ins' state cleared.
	public static void Reset() {
		Unload();
		actions.Clear(); controls.Clear(); Gizmos.drawn.Clear();
		Time.time = 0;
		Random.rng = new System.Random(1);
		PlayerPrefs.DeleteAll();
		AudioListener.pause = false;
		FB.IsInitialized = false;
		AndroidPlugin.signedIn = false;
		scene = loadNext = null;
	}

	// Builds the scene as Unity loads it: every object and field first, then Awake.
	public static void LoadScene(string name) {
		Unload();
		scene = name;
		Console.WriteLine("Scene " + name);
		holdWake++;
		scenes[name]();
		holdWake--;
		foreach(GameObject o in objects.ToList()) Wake(o);
	}

	static void Unload() {
		foreach(GameObject o in objects.ToList()) Kill(o);
		timers.Clear(); routines.Clear(); doomed.Clear(); touching.Clear();
	}

	// A prefab asset: outside the scene, never updated nor found; Instantiate copies it in.
	public static void Prefab(GameObject root) {
		root.inScene = false;
		foreach(Transform child in root.transform.children) Prefab(child.gameObject);
	}

	public static IEnumerable<GameObject> Active() { return objects.Where(o => o.inScene && !o.destroyed && o.activeInHierarchy).ToList(); }
	public static IEnumerable<T> Active<T>() { return Active().SelectMany(o => o.components).OfType<T>(); }

	// Clicks the control with this text, style or texture name seen in the last frame; the first
	// button under that point in the next frame takes it.
	public static bool Click(string label) {
		Control c = controls.FirstOrDefault(b => b.kind == "Button" && (b.text == label || string.IsNullOrEmpty(b.text) && (b.style == label || b.texture == label)));
		if(c == null) return false;
		clickX = c.rect.x + c.rect.width / 2;
		clickY = c.rect.y + c.rect.height / 2;
		return true;
	}

	public static void Press(KeyCode k) { key = k; }

	public static void Run(float seconds) {
		for(int i = 0; i < (int)Math.Round(seconds / Step); i++) Frame();
	}

	public static void Frame() {
		Time.time += Step;
		Time.deltaTime = Step;
		List<MonoBehaviour> live = Active<MonoBehaviour>().ToList();
		foreach(MonoBehaviour b in live.Where(b => b.enabled && !b.started && !b.destroyed)) {
			b.started = true;
			if(Send(b, "Start") is IEnumerator routine) Resume((b, routine, 0));
		}
		foreach(MonoBehaviour b in live) if(Running(b)) Send(b, "FixedUpdate");
		StepPhysics();
		foreach(MonoBehaviour b in live) if(Running(b)) Send(b, "Update");
		foreach(var t in timers.Where(t => t.at <= Time.time).ToList()) {
			if(!timers.Remove(t) || t.target.destroyed) continue;
			if(t.repeat >= 0) timers.Add((t.target, t.method, t.at + t.repeat, t.repeat));
			Send(t.target, t.method);
		}
		foreach(var r in routines.Where(r => r.at <= Time.time).ToList()) {
			routines.Remove(r);
			if(!r.owner.destroyed && r.owner.gameObject.activeInHierarchy) Resume(r);
		}
		drawing = new List<Control>();
		foreach(MonoBehaviour b in live) if(Running(b)) Send(b, "OnGUI");
		controls = drawing;
		clickX = clickY = null;
		key = KeyCode.None;
		foreach(var d in doomed.Where(d => d.at <= Time.time).ToList()) {
			doomed.Remove(d);
			Kill(d.obj);
		}
		if(loadNext != null) {
			string next = loadNext;
			loadNext = null;
			LoadScene(next);
		}
	}

	// Calls a script's message by name, private ones too, as Unity does.
	public static object Send(object target, string method, params object[] args) {
		MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
		return m == null ? null : m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
	}

	static bool Running(MonoBehaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

	static void Resume((MonoBehaviour owner, IEnumerator routine, float at) r) {
		if(r.routine.MoveNext())
			routines.Add((r.owner, r.routine, Time.time + (r.routine.Current is WaitForSeconds w ? w.seconds : Step / 2)));
	}

	// Rigidbodies move by their velocity; triggers hear OnTriggerEnter when a collider starts to
	// overlap them.
	static void StepPhysics() {
		foreach(Rigidbody body in Active<Rigidbody>()) body.transform.position += body.velocity * Step;
		List<Collider> all = Active<Collider>().ToList();
		HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
		foreach(Collider t in all.Where(c => c.isTrigger))
			foreach(Collider c in all.Where(c => c != t && Vector3.Distance(c.transform.position, t.transform.position) <= c.radius + t.radius)) {
				now.Add((t, c));
				if(!touching.Contains((t, c)))
					foreach(MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(b, "OnTriggerEnter", c);
			}
		touching = now;
	}

	internal static bool Draw(string kind, Rect rect, string text, Texture texture, GUIStyle style) {
		drawing.Add(new Control { kind = kind, rect = rect, text = text, texture = texture?.name, style = style?.name });
		if(kind != "Button" || clickX == null || !rect.Contains(clickX.Value, clickY.Value)) return false;
		clickX = clickY = null;
		return true;
	}

	internal static void Load(string name) { loadNext = name; }

	internal static void AddTimer(MonoBehaviour target, string method, float time, float repeat) {
		timers.Add((target, method, Time.time + time, repeat));
	}

	// Awake, once, for the scripts of an object that is in the scene and active.
	internal static void Wake(GameObject o) {
		if(holdWake > 0 || !o.inScene || o.destroyed || !o.activeInHierarchy) return;
		foreach(MonoBehaviour b in o.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList()) {
			b.awoken = true;
			Send(b, "Awake");
		}
		foreach(Transform child in o.transform.children.ToList()) Wake(child.gameObject);
	}

	// Copies an object with its children, active state and serialized fields; fields that point
	// into the copied hierarchy point at the copy's own parts.
	internal static Object Clone(Object original, Vector3 position, Quaternion rotation) {
		GameObject source = original as GameObject ?? ((Component)original).gameObject;
		Dictionary<Object, Object> map = new Dictionary<Object, Object>();
		holdWake++;
		GameObject copy = CopyTree(source, null, map);
		foreach(var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
			foreach(FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => !f.IsDefined(typeof(NonSerializedAttribute))))
				f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
		copy.name = source.name + "(Clone)";
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		holdWake--;
		Wake(copy);
		return map[original];
	}

	static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
		GameObject copy = new GameObject(source.name) { tag = source.tag, active = source.active };
		copy.transform.parent = parent;
		copy.transform.localPosition = source.transform.localPosition;
		copy.transform.localRotation = source.transform.localRotation;
		map[source] = copy;
		map[source.transform] = copy.transform;
		foreach(Component c in source.components.Where(c => !(c is Transform))) {
			Component n = (Component)Activator.CreateInstance(c.GetType());
			n.gameObject = copy;
			copy.components.Add(n);
			map[c] = n;
		}
		foreach(Transform child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
		return copy;
	}

	static object Remap(object value, Dictionary<Object, Object> map) {
		if(value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
		if(value is Object[] array) {
			Array copy = (Array)array.Clone();
			for(int i = 0; i < copy.Length; i++) copy.SetValue(Remap(array[i], map), i);
			return copy;
		}
		return value;
	}

	internal static void Destroy(Object obj, float delay) { doomed.Add((obj, Time.time + delay)); }

	static void Kill(Object obj) {
		if(obj == null) return;
		obj.destroyed = true;
		if(obj is GameObject o) {
			foreach(Transform child in o.transform.children.ToList()) Kill(child.gameObject);
			foreach(Component c in o.components) c.destroyed = true;
			if(o.transform.parent != null) o.transform.parent.children.Remove(o.transform);
			objects.Remove(o);
		} else {
			((Component)obj).gameObject.components.Remove((Component)obj);
		}
	}
}
}
