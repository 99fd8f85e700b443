/*
 * The player: the host's part of the engine. It loads MainMenuScene, runs frames, and takes one
 * command a line from standard input (see README.md).
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Scenes.Register must come first, because LoadScene looks the name up in Engine.scenes. The
	/// first Frames lets Start run on the menu objects before any command is read.
	/// </summary>
	public static void Main()
	{
		Scenes.Register();
		Engine.LoadScene("MainMenuScene");
		Frames();
		string line;
		// Reading stops at end of input. An exception from one command, such as a name Target
		// cannot find, is printed as its type and message, and the loop goes on with the next
		// line.
		while ((line = Console.ReadLine()) != null)
		{
			// Blank lines and lines whose first character is # are skipped without an echo. Every
			// other line is echoed with "> " before it runs.
			if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			try { Run(line.Trim()); }
			catch (Exception e) { Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message); }
		}
	}

	static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The line is already trimmed, so words[0] is the command. For "send Main Camera foo",
		// rest is "Main Camera foo".
		string rest = line.Substring(words[0].Length).Trim();
		switch (words[0])
		{
			case "send":
				{
					GameObject target = Target(rest, out string[] after);
					// An optional word after the message name becomes its argument. It is the
					// object of that name if one is found, otherwise the word itself as a string.
					// With one word after the object, the argument is null.
					object arg = after.Length > 1 ? (object)Engine.Find(after[1]) ?? after[1] : null;
					target.SendMessage(after[0], arg);
					Frames();
					break;
				}
			case "gui": Engine.PressButton(rest); Frames(); break;
			case "key": Engine.PressKey(Enum.Parse<KeyCode>(rest)); Frames(); break;
			// Only wait runs frames for a given time, with no extra Frames. The number is read
			// with the invariant culture, so "1.5" parses in any locale.
			case "wait": Engine.Run(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture)); break;
			case "open": UnityEngine.Object.Instantiate(Resources.Load(rest)); Frames(); break;
			case "load": Application.LoadLevel(rest); Frames(); break;
			case "pref":
				// A value that parses as an int is stored with SetInt and anything else with
				// SetString. So "pref coins 500" makes coins an int.
				if (int.TryParse(words[2], out int number)) PlayerPrefs.SetInt(words[1], number);
				else PlayerPrefs.SetString(words[1], words[2]);
				break;
			case "set":
				// Three words name a static field, as in "set GameConstants.coinsToUnlockKnockOut
				// 10", which is set with a null target. With more words the object name comes
				// first, as in "set Main Camera InGameState_Script.state BREAK_TIME".
				if (words.Length == 3)
				{
					string[] member = words[1].Split('.');
					Set(Engine.FindType(member[0]).GetField(member[1]), null, words[2]);
				}
				else
				{
					GameObject target = Target(rest, out string[] after);
					string[] member = after[0].Split('.');
					// The field is set on the object's first component whose class name equals the
					// part before the dot. First throws if the object has no such component.
					Set(Engine.FindType(member[0]).GetField(member[1]), target.GetComponents<Component>().First(c => c.GetType().Name == member[0]), after[1]);
				}
				break;
			case "show": Show(); break;
			default: Console.WriteLine("unknown command " + words[0]); break;
		}
	}

	// A command's own frame, then two more: one for a scene it loaded, one for what opened there.
	static void Frames()
	{
		for (int i = 0; i < 3; i++) Engine.Frame();
	}

	// The longest run of leading words that names an object; the words after it are returned.
	static GameObject Target(string text, out string[] after)
	{
		string[] words = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The longest prefix is tried first, and the loop stops at one word, so at least one word
		// is always left after the object. A single word never enters the loop and throws.
		for (int n = words.Length - 1; n > 0; n--)
		{
			GameObject found = Engine.Find(string.Join(" ", words.Take(n)));
			if (found != null) { after = words.Skip(n).ToArray(); return found; }
		}
		throw new ArgumentException("no object " + words[0]);
	}

	static void Set(FieldInfo field, object target, string value)
	{
		field.SetValue(target, Engine.Parse(value, field.FieldType));
	}

	static void Show()
	{
		// Only root objects start a walk, and each walk recurses through their children. The saved
		// coin total is printed last.
		foreach (GameObject root in Engine.Alive.Where(o => o.transform.parent == null)) Show(root.transform, "");
		Console.WriteLine("coins: " + GameConstants.getCoins());
	}

	static void Show(Transform t, string indent)
	{
		// An inactive object is left out together with its whole subtree.
		if (!t.gameObject.activeSelf) return;
		UILabel label = t.gameObject.GetComponent<UILabel>();
		UISprite sprite = t.gameObject.GetComponent<UISprite>();
		Vector3 at = t.position, scale = t.localScale;
		// Position and scale are printed only when they differ from zero and one. An object at the
		// origin with unit scale shows just its name, label and sprite.
		string place = (at.x != 0 || at.y != 0 || at.z != 0 ? " at " + Text(at) : "") + (scale.x != 1 || scale.y != 1 || scale.z != 1 ? " scale " + Text(scale) : "");
		// Every public instance enum field of each script is listed, such as " state=RESTING" for
		// GoalKeeper_Script, so state changes show in the tree.
		string states = string.Concat(t.gameObject.GetComponents<MonoBehaviour>()
			.SelectMany(c => c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.FieldType.IsEnum), (c, f) => " " + f.Name + "=" + f.GetValue(c)));
		Console.WriteLine(indent + t.gameObject.name + (label != null ? " \"" + label.text + "\"" : "") + (sprite != null ? " [" + sprite.spriteName + "]" : "") + place + states);
		for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
	}

	// Written as `set` takes it: x,y,z.
	static string Text(Vector3 v)
	{
		// Each coordinate keeps at most two decimals in the invariant culture. For example, (1.5,
		// 0, -2) gives "1.5,0,-2".
		return string.Join(",", new[] { v.x, v.y, v.z }.Select(n => n.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture)));
	}
}
