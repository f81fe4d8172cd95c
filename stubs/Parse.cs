// Stand-in for the Parse back-end (a server, not rebuilt): only what the game's ParseConnection
// calls. Saved records are held in memory under their object id.
using System.Collections.Generic;

namespace Parse
{
	public class ParseObject
	{
		public static readonly Dictionary<string, Dictionary<string, object>> saved = new Dictionary<string, Dictionary<string, object>>();

		public string ClassName;
		public string ObjectId;
		Dictionary<string, object> values = new Dictionary<string, object>();

		public ParseObject(string className) { ClassName = className; }

		public object this[string key] { set { values[key] = value; } }

		/// <summary>Stores the record, giving it a new id when it has none.</summary>
		public void Save()
		{
			if (string.IsNullOrEmpty(ObjectId)) ObjectId = ClassName + (saved.Count + 1);
			saved[ObjectId] = new Dictionary<string, object>(values);
		}
	}
}
