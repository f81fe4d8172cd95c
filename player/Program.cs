// The start: runs level 0, then reads commands, one a line, until the end of input.
//   frames N                   run N frames of 1/60 s
//   tap                        a touch that ends in the next frame
//   click NAME                 OnClick to the active object of that name
//   send NAME METHOD [ARG]     GameObject.SendMessage; ARG an int when it reads as one
//   screen                     each active object with its label text, sprite and position
using System;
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
			int number;
			object arg = words.Length < 4 ? null : int.TryParse(words[3], out number) ? number : (object)words[3];
			Find(words[1]).SendMessage(words[2], arg);
			break;
		case "screen":
			Console.WriteLine("-- frame " + frame);
			foreach (GameObject root in Host.roots.ToArray()) Print(root.transform, "");
			break;
		default:
			Console.WriteLine("commands: frames N | tap | click NAME | send NAME METHOD [ARG] | screen");
			break;
		}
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
