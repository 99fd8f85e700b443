/*
 * Stand-in for the engine's own loop, for the player and the tests: it builds scenes and prefabs
 * from their text form, sends the messages (Awake, Start, Update, LateUpdate, OnGUI, OnDestroy)
 * found by name as Unity does, runs frames at a fixed step, and takes key and button presses.
 *
 * The text form: a line is an object, `Name [#Tag] [: Script ...] [field=Value ...]`, two more
 * spaces of indent make a child. Each public field of a script that holds a GameObject, a component
 * or an array of them takes the objects named like the field (or as field=Name says); a component
 * field gets that object's component, added if missing; AudioClip fields get blank clips; other
 * fields take field=Value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Engine
{
	public class Pending { public MonoBehaviour target; public string method; public float time; }

	public static float step = 0.02f;
	public static Dictionary<string, string> scenes = new Dictionary<string, string>();
	public static readonly List<string> output = new List<string>();
	public static string sceneName = "";
	internal static string sceneToLoad, guiPressed, nextGui;
	internal static readonly List<GameObject> objects = new List<GameObject>();
	internal static readonly List<UnityEngine.Object> destroyQueue = new List<UnityEngine.Object>();
	internal static readonly List<Pending> invokes = new List<Pending>();
	internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();

	public static void Print(string line) { output.Add(line); Console.WriteLine(line); }

	public static void PressKey(KeyCode key) { nextKeys.Add(key); }
	public static void PressButton(string label) { nextGui = label.Trim(); }

	public static IEnumerable<GameObject> Alive { get { return objects.Where(o => !o.destroyed).ToList(); } }

	// Finds an object by name, with or without the "(Clone)" that instantiating adds.
	public static GameObject Find(string name)
	{
		return Alive.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? Alive.FirstOrDefault(o => o.name == name || o.name == name + "(Clone)");
	}

	// Drops the whole scene (with OnDestroy, which may make a stand-in's object again) and the
	// stand-ins' state, between tests.
	public static void Reset()
	{
		while (Alive.Any()) foreach (var o in Alive) DestroyNow(o);
		objects.Clear(); destroyQueue.Clear(); invokes.Clear(); keysDown.Clear(); nextKeys.Clear(); output.Clear();
		guiPressed = nextGui = sceneToLoad = null;
		sceneName = "";
		Time.timeScale = 1;
		PlayerPrefs.DeleteAll();
		GooglePlayConnection.state = GPConnectionState.STATE_DISCONNECTED;
		GameBillingManager.paid = false;
	}

	public static void Run(float seconds)
	{
		for (float t = 0; t < seconds - step / 2; t += step) Frame();
	}

	public static void Frame()
	{
		keysDown.UnionWith(nextKeys); nextKeys.Clear();
		guiPressed = nextGui; nextGui = null;
		foreach (var b in Behaviours().Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
		foreach (var b in Behaviours()) if (b.started) Call(b, "Update");
		foreach (var p in invokes.ToList())
		{
			p.time -= Time.deltaTime;
			if (p.time > step / 2) continue;
			invokes.Remove(p);
			if (p.target) Call(p.target, p.method);
		}
		foreach (var b in Behaviours()) if (b.started) Call(b, "LateUpdate");
		foreach (var b in Behaviours()) if (b.started) Call(b, "OnGUI");
		keysDown.Clear(); guiPressed = null;
		EndOfFrame();
	}

	static List<MonoBehaviour> Behaviours()
	{
		return Alive.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => !b.destroyed).ToList();
	}

	static void EndOfFrame()
	{
		if (sceneToLoad != null)
		{
			string name = sceneToLoad;
			sceneToLoad = null;
			LoadScene(name);
		}
		while (destroyQueue.Count > 0)
		{
			var o = destroyQueue[0];
			destroyQueue.RemoveAt(0);
			DestroyNow(o);
		}
	}

	static void DestroyNow(UnityEngine.Object o)
	{
		if (!o) return;
		if (o is Component c)
		{
			c.destroyed = true;
			c.gameObject.components.Remove(c);
			Call(c, "OnDestroy");
			return;
		}
		var go = (GameObject)o;
		go.destroyed = true;
		foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
		foreach (var b in go.components.ToList()) { b.destroyed = true; Call(b, "OnDestroy"); }
		go.transform.parentTransform?.children.Remove(go.transform);
		objects.Remove(go);
	}

	// Unloads every object that DontDestroyOnLoad did not keep, then builds the scene.
	public static void LoadScene(string name)
	{
		foreach (var o in Alive.Where(o => o.transform.parent == null && !o.kept)) DestroyNow(o);
		sceneName = name;
		Build(scenes[name]);
	}

	internal static GameObject Instantiate(GameObject prefab)
	{
		if (prefab == null || prefab.source == null) throw new ArgumentException("The Object you want to instantiate is null.");
		var root = Build(prefab.source)[0];
		root.name += "(Clone)";
		return root;
	}

	static List<GameObject> Build(string text)
	{
		var made = new List<KeyValuePair<GameObject, Dictionary<string, string>>>();
		var parents = new List<Transform>();
		foreach (string line in text.Split('\n').Where(l => l.Trim().Length > 0))
		{
			int depth = (line.Length - line.TrimStart().Length) / 2;
			var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			var fields = words.Where(w => w.Contains('=')).ToDictionary(w => w.Split('=')[0], w => w.Substring(w.IndexOf('=') + 1));
			int colon = Array.IndexOf(words, ":");
			var head = words.Where(w => !w.Contains('=')).Take(colon < 0 ? words.Length : colon).ToList();
			var go = new GameObject(string.Join(" ", head.Where(w => !w.StartsWith("#"))));
			go.tag = head.FirstOrDefault(w => w.StartsWith("#"))?.Substring(1) ?? go.tag;
			if (colon >= 0)
				foreach (string script in words.Skip(colon + 1).Where(w => !w.Contains('='))) go.Attach(FindType(script));
			if (parents.Count > depth) parents.RemoveRange(depth, parents.Count - depth);
			if (depth > 0) { go.transform.parentTransform = parents[depth - 1]; parents[depth - 1].children.Add(go.transform); }
			parents.Add(go.transform);
			made.Add(new KeyValuePair<GameObject, Dictionary<string, string>>(go, fields));
		}
		foreach (var entry in made)
			foreach (var script in entry.Key.components.OfType<MonoBehaviour>().ToList())
				foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					Wire(script, field, entry.Value, made.Select(m => m.Key).ToList());
		foreach (var entry in made)
			foreach (var script in entry.Key.components.OfType<MonoBehaviour>().ToList()) Call(script, "Awake");
		return made.Where(m => m.Key.transform.parent == null).Select(m => m.Key).ToList();
	}

	static void Wire(MonoBehaviour script, FieldInfo field, Dictionary<string, string> given, List<GameObject> made)
	{
		Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
		bool named = given.TryGetValue(field.Name, out string value);
		if (type == typeof(AudioClip))
		{
			var clip = new AudioClip { name = field.Name };
			field.SetValue(script, field.FieldType.IsArray ? (object)new[] { clip } : clip);
		}
		else if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
		{
			var found = made.Where(o => o.name == (named ? value : field.Name))
				.Select(o => type == typeof(GameObject) ? (object)o : o.GetOrAdd(type)).ToList();
			if (found.Count == 0) return;
			if (!field.FieldType.IsArray) { field.SetValue(script, found[0]); return; }
			var array = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) array.SetValue(found[i], i);
			field.SetValue(script, array);
		}
		else if (named) field.SetValue(script, Parse(value, field.FieldType));
	}

	public static object Parse(string value, Type type)
	{
		if (type == typeof(Vector3))
		{
			float[] xyz = value.Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
			return new Vector3(xyz[0], xyz[1], xyz[2]);
		}
		return type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
	}

	public static Type FindType(string name)
	{
		var assemblies = AppDomain.CurrentDomain.GetAssemblies().ToList();
		if (!assemblies.Any(a => a.GetName().Name == "Assembly-CSharp")) assemblies.Add(Assembly.Load("Assembly-CSharp"));
		return assemblies.Select(a => a.GetType(name) ?? a.GetTypes().FirstOrDefault(t => t.Name == name))
			.FirstOrDefault(t => t != null) ?? throw new ArgumentException("No class " + name);
	}

	// Calls a message by name, public or private, on the class or its bases, as Unity does. A
	// GameObject handed to a component parameter becomes that component; a word becomes the
	// parameter's type.
	public static void Call(object target, string method, object value = null)
	{
		for (Type type = target.GetType(); type != null; type = type.BaseType)
		{
			var m = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == method);
			if (m == null) continue;
			var parameters = m.GetParameters();
			object[] args = null;
			if (parameters.Length == 1)
			{
				Type p = parameters[0].ParameterType;
				if (value is GameObject go && typeof(Component).IsAssignableFrom(p)) value = go.GetOrAdd(p);
				else if (value != null && !p.IsInstanceOfType(value)) value = Parse(value.ToString(), p);
				args = new[] { value };
			}
			m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			return;
		}
	}
}
