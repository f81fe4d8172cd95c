using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A plain lazily created singleton holding the string table Resources/Lang.txt, one "id=text"
/// a line.
/// </summary>
public class LangManager {

	private static LangManager _instance = null;
	
	private Dictionary<int, string> _strings = new Dictionary<int, string>();
	
	private LangManager()
	{
		TextAsset lang = Resources.Load("Lang") as TextAsset;
		foreach (string line in lang.text.Split('\n'))
		{
			int split = line.IndexOf('=');
			if (split > 0)
			{
				_strings[int.Parse(line.Substring(0, split))] = line.Substring(split + 1);
			}
		}
	}
	
	public static LangManager GetInstance()
	{
		if (_instance == null) _instance = new LangManager();
		return _instance;
	}
	
	public string GetString(int id)
	{
		if (_strings.ContainsKey(id)) return _strings[id];
		return string.Empty;
	}
}
