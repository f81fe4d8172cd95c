// Stand-in for the Umeng analytics service (not rebuilt): records and prints each event.
using System.Collections.Generic;

namespace Umeng
{
	public static class GA
	{
		public static readonly List<string> events = new List<string>();

		public static void Use(string item, int amount, int price)
		{
			string e = item + " " + amount + " " + price;
			events.Add(e);
			UnityEngine.Debug.Log("Umeng use: " + e);
		}
	}
}
