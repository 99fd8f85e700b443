/*
 * Stand-in for the Unity engine (UnityEngine): the types and members that the scripts call, and
 * nothing more. Objects, components and the scene live in memory; Engine.cs runs the frames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string ownName;
		internal bool destroyed;

		// A component's name is its GameObject's name, as in Unity.
		public string name {
			get { return this is Component c ? c.gameObject.name : ownName; }
			set { if (this is Component c) c.gameObject.name = value; else ownName = value; }
		}

		// A destroyed object compares equal to null and tests false, as in Unity.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { bool x = a, y = b; return x && y ? ReferenceEquals(a, b) : x == y; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		/// <summary>
		/// Gives the bare name, where Unity's ToString adds the object's type in parentheses after
		/// it.
		/// </summary>
		public override string ToString() { return name; }

		public static Object Instantiate(Object original) { return Engine.Instantiate((GameObject)original); }
		public static void Destroy(Object obj) { if (obj) Engine.destroyQueue.Add(obj); }
		/// <summary>
		/// Marks the root of any object given as kept, even a child's; Unity applies this only to
		/// root objects and warns for a child.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((target as Component)?.gameObject ?? (GameObject)target).transform.root.gameObject.kept = true; }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, kept;
		internal string source;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = (Transform)Attach(typeof(Transform));
			if (inScene) Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only sets the flag; Unity also sends OnEnable or OnDisable, and Awake on first
		/// activation.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		internal Component Attach(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		internal Component GetOrAdd(Type type) { return components.FirstOrDefault(type.IsInstanceOfType) ?? Attach(type); }

		public T AddComponent<T>() where T : Component { var c = Attach(typeof(T)); Engine.Call(c, "Awake"); return (T)c; }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			if (!activeInHierarchy) return new T[0];
			return GetComponents<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		/// <summary>
		/// A message that no script answers is ignored here, while Unity's default logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var c in components.OfType<MonoBehaviour>().ToList()) Engine.Call(c, methodName, value);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that matches nothing, defined or not, gives null here; Unity throws for a tag
			// that is not defined.
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy && !o.destroyed);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, time = time }); }
	}

	public sealed class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localEulerAngles, localScale = new Vector3(1, 1, 1);

		public Transform parent { get { return parentTransform; } }
		public Transform root { get { return parent == null ? this : parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		// Positions add up along the parents; rotation and scale stay each object's own.
		public Vector3 position {
			// Unity also turns and scales the local position by the parents' rotation and scale,
			// so results match Unity only under unrotated, unit-scale parents.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 forward { get { return Rotate(new Vector3(0, 0, 1)); } }
		public Vector3 up { get { return Rotate(new Vector3(0, 1, 0)); } }

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
			localEulerAngles = new Vector3((float)(-Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}

		// Unity's order: around z, then x, then y.
		Vector3 Rotate(Vector3 v)
		{
			double z = localEulerAngles.z * Math.PI / 180, x = localEulerAngles.x * Math.PI / 180, y = localEulerAngles.y * Math.PI / 180;
			v = new Vector3((float)(v.x * Math.Cos(z) - v.y * Math.Sin(z)), (float)(v.x * Math.Sin(z) + v.y * Math.Cos(z)), v.z);
			v = new Vector3(v.x, (float)(v.y * Math.Cos(x) - v.z * Math.Sin(x)), (float)(v.y * Math.Sin(x) + v.z * Math.Cos(x)));
			return new Vector3((float)(v.x * Math.Cos(y) + v.z * Math.Sin(y)), v.y, (float)(-v.x * Math.Sin(y) + v.z * Math.Cos(y)));
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Matrix4x4
	{
		public Vector3 scale;
		public static Matrix4x4 Scale(Vector3 vector) { return new Matrix4x4 { scale = vector }; }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { t = Math.Clamp(t, 0f, 1f); return a + (b - a) * t; }
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random();
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("" + message); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// A fixed step times timeScale, where Unity measures the real frame time.
		/// </summary>
		public static float deltaTime { get { return Engine.step * timeScale; } }
		public static float unscaledDeltaTime { get { return Engine.step; } }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.sceneName; } }
		public static void OpenURL(string url) { Engine.Print("OpenURL " + url); }
		public static void LoadLevel(string name) { Engine.sceneToLoad = name; }
		/// <summary>
		/// Returns nothing and loads like LoadLevel; Unity's returns an AsyncOperation.
		/// </summary>
		public static void LoadLevelAsync(string name) { Engine.sceneToLoad = name; }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		/// <summary>
		/// Values live in memory only and are lost when the program ends; Unity writes them to
		/// disk.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Resources
	{
		// A prefab is a text file under Resources/ beside the program, in the form Engine.Build reads.
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new GameObject(Path.GetFileName(path), false) { source = File.ReadAllText(file) } : null;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; Engine.Print("AudioSource plays " + gameObject.name); }
		public void Stop() { isPlaying = false; Engine.Print("AudioSource stops " + gameObject.name); }
		/// <summary>
		/// An empty body: Unity plays the clip once over whatever the source is already playing.
		/// </summary>
		public void PlayOneShot(AudioClip sound) { }
	}

	public class Collider : Component { }

	public static class GUI
	{
		public static Matrix4x4 matrix;
	}

	public static class GUILayout
	{
		public static bool Button(string text) { return Engine.guiPressed == text.Trim(); }
	}

	public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
	// The scripts name this namespace without using a type of it; a namespace needs one type.
	internal class Namespace { }
}
