/*
 * Test helpers that reset the engine, load a scene, step frames, send clicks and keys, and then
 * query the controls drawn and actions recorded.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scenes through the host: load, click, read what was drawn and asked.
static class Play {
	public static void Load(string scene, int loadLevel = 0, bool music = true) {
		Engine.Reset();
		Global.stopGenBombs = false;
		if(loadLevel > 0)
			PlayerPrefs.SetInt("loadLevel", loadLevel);
		if(!music)
			PlayerPrefs.SetString("MusicOn", "False");
		Scenes.Register();
		Engine.LoadScene(scene);
		// Steps one frame so the loaded scene has run once before any query.
		Engine.Frame();
	}

	public static void Click(string label) {
		// Fails the test when no control matches the label, then steps two frames.
		Assert.True(Engine.Click(label), label + " is not on screen");
		Engine.Frame();
		Engine.Frame();
	}

	public static void Key(KeyCode key) {
		Engine.Press(key);
		Engine.Frame();
	}

	/// <summary>
	/// A label matches a control's text, style or texture.
	/// </summary>
	public static bool Shows(string label) { return Engine.controls.Any(c => c.text == label || c.style == label || c.texture == label); }
	public static bool Did(string action) { return Engine.actions.Contains(action); }
	public static int Count(string action) { return Engine.actions.Count(a => a == action); }
	public static T Get<T>() { return Engine.Active<T>().First(); }
	public static GameObject Find(string name) { return GameObject.Find(name); }
	/// <summary>
	/// Only finds private instance fields declared on the object's own runtime type, not on its
	/// base types.
	/// </summary>
	public static object Field(object o, string name) { return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o); }
}
