// The start: runs level 0, then reads commands, one a line, until the end of input.
//   frames N                   run N frames of 1/60 s
//   tap                        a touch that ends in the next frame
//   click NAME                 OnClick to the active object of that name
//   send NAME METHOD [ARG ...] calls the method on the object's script; prints what it returns
//   spawn NAME                 a copy of the level's prefab of that name
//   screen                     each active object with its label text, sprite and position
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	static int frame;

	public static void Main()
	{
		Levels.Register();
		Host.LoadLevel(0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			try
			{
				Run(words);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
		PlayerPrefs.Save();
	}

	static void Run(string[] words)
	{
		switch (words[0])
		{
		case "frames":
			for (int n = int.Parse(words[1]); n > 0; n--, frame++) Host.RunFrame();
			break;
		case "tap":
			Input.touches = new Touch[] { new Touch { phase = TouchPhase.Ended } };
			break;
		case "click":
			Find(words[1]).SendMessage("OnClick");
			break;
		case "send":
			Send(Find(words[1]), words[2], words.Length < 4 ? "" : words[3]);
			break;
		case "spawn":
			UnityEngine.Object.Instantiate(Levels.prefabs[words[1]]);
			break;
		case "screen":
			Console.WriteLine("-- frame " + frame);
			foreach (GameObject root in Host.roots.ToArray()) Print(root.transform, "");
			break;
		default:
			Console.WriteLine("commands: frames N | tap | click NAME | send NAME METHOD [ARG ...] | spawn NAME | screen");
			break;
		}
	}

	/// <summary>Calls the method of that name on the object's script that has it, each word converted to
	/// its parameter's type and the last taking the rest of the line; prints a value returned.</summary>
	static void Send(GameObject go, string name, string rest)
	{
		foreach (Type type in typeof(MessageWindow).Assembly.GetTypes())
		{
			Component script = go.GetComponent(type);
			if (script == null) continue;
			foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				ParameterInfo[] ps = m.GetParameters();
				string[] words = rest.Split(' ', Math.Max(ps.Length, 1), StringSplitOptions.RemoveEmptyEntries);
				if (m.Name != name || words.Length > ps.Length || words.Length < ps.Count(p => !p.IsOptional)) continue;
				object[] args = new object[ps.Length];
				for (int i = 0; i < ps.Length; i++)
					args[i] = i >= words.Length ? ps[i].DefaultValue
						: words[i] == "null" && !ps[i].ParameterType.IsValueType ? null
						: ps[i].ParameterType == typeof(GameObject) ? Find(words[i])
						: Convert.ChangeType(words[i], ps[i].ParameterType, CultureInfo.InvariantCulture);
				object result = m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
				if (m.ReturnType != typeof(void)) Console.WriteLine("= " + result);
				return;
			}
		}
		throw new ArgumentException("no method " + name + " on " + go.name + " that takes these arguments");
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) throw new ArgumentException("no active object " + name);
		return go;
	}

	static void Print(Transform t, string path)
	{
		if (!t.gameObject.active) return;
		path += t.gameObject.name;
		string line = path + " " + t.localPosition;
		UILabel label = t.GetComponent<UILabel>();
		if (label != null) line += " text=\"" + label.text.Replace("\n", "\\n") + "\"";
		UISprite sprite = t.GetComponent<UISprite>();
		if (sprite != null) line += " sprite=" + sprite.spriteName;
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), path + "/");
	}
}
