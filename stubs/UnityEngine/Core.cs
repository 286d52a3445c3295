// Stand-in for Unity (UnityEngine), which can't run here: objects, components, scripts and
// transforms as the game's scripts call them, with Unity's null for destroyed objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

public class Object {
	public string name;
	internal bool destroyed;

	static bool Alive(Object o) { return (object)o != null && !o.destroyed; }

	// Unity's null: a destroyed object equals null and is false as a bool.
	public static bool operator ==(Object a, Object b) {
		if((object)b == null) return !Alive(a);
		if((object)a == null) return !Alive(b);
		return ReferenceEquals(a, b);
	}
	public static bool operator !=(Object a, Object b) { return !(a == b); }
	public static implicit operator bool(Object o) { return Alive(o); }

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		return Engine.Clone(original, position, rotation);
	}
	public static void Destroy(Object obj, float t = 0) { Engine.Destroy(obj, t); }
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } }
	public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	public Component GetComponent(string type) { return gameObject.GetComponent(type); }
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool awoken, started;

	public void Invoke(string methodName, float time) { Engine.AddTimer(this, methodName, time, -1); }
	public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddTimer(this, methodName, time, repeatRate); }
	public void CancelInvoke(string methodName) { Engine.timers.RemoveAll(t => t.target == this && t.method == methodName); }
	/// <summary>
	/// Writes straight to the console, unlike Unity's print, which logs through Debug.Log.
	/// </summary>
	public static void print(object message) { Console.WriteLine(message); }
}

public class GameObject : Object {
	public string tag = "Untagged";
	public Transform transform { get; private set; }
	internal bool active = true, inScene = true;
	internal List<Component> components = new List<Component>();

	public GameObject(string name) {
		this.name = name;
		transform = new Transform();
		transform.gameObject = this;
		components.Add(transform);
		Engine.objects.Add(this);
	}

	public GameObject gameObject { get { return this; } }
	public bool activeSelf { get { return active; } }
	internal bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

	/// <summary>
	/// Only Awake is sent here, to scripts not yet awoken; unlike Unity, no OnEnable or OnDisable
	/// is sent.
	/// </summary>
	public void SetActive(bool value) {
		active = value;
		Engine.Wake(this);
	}

	public T AddComponent<T>() where T : Component, new() {
		T c = new T();
		c.gameObject = this;
		components.Add(c);
		Engine.Wake(this);
		return c;
	}

	public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
	public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

	public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(o => o.name == name); }
	public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Active().Where(o => o.tag == tag).ToArray(); }
}

public class Transform : Component {
	Transform parentTransform;
	internal List<Transform> children = new List<Transform>();
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;

	// Setting the parent keeps the world position and rotation, as in Unity.
	public Transform parent {
		get { return parentTransform; }
		set {
			Vector3 p = position;
			Quaternion r = rotation;
			if(parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if(value != null) value.children.Add(this);
			position = p;
			rotation = r;
		}
	}

	public Vector3 position {
		get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
		set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
	}

	public Quaternion rotation {
		get { return parent == null ? localRotation : parent.rotation * localRotation; }
		set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
	}

	public Vector3 forward { get { return rotation * Vector3.forward; } }
	/// <summary>
	/// Matches only a direct child's exact name, unlike Unity, where a name with slashes is
	/// followed as a path down the hierarchy.
	/// </summary>
	public Transform Find(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }
	public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
	public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
}
}
