// Stand-in for the Facebook SDK, which can't be had here: init and the app events that the game
// logs. Each call is printed and kept as an outside action (UnityEngine.Engine.actions).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook {
	public delegate void InitDelegate();

	public class FBResult {
		public string Text;
	}
}

public static class FB {
	public static bool IsInitialized, IsLoggedIn;

	// Calls onInitComplete back at once.
	public static void Init(Facebook.InitDelegate onInitComplete, Facebook.InitDelegate onHideUnity) {
		Engine.Action("Facebook init");
		IsInitialized = true;
		onInitComplete();
	}

	public static void ActivateApp() { Engine.Action("Facebook activate app"); }

	public static void Event4Js(string eventName, string description) { Engine.Action("Facebook event " + eventName + " " + description); }

	public static class AppEvents {
		public static void LogEvent(string logEvent, float? valueToSum, Dictionary<string, object> parameters) {
			Engine.Action("Facebook event " + logEvent + " " + string.Join(" ", parameters.Select(p => p.Key + "=" + p.Value)));
		}
	}
}
