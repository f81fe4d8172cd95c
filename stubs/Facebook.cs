// Stand-in for the Facebook service (a sign-in service, not rebuilt): only what the game's
// FacebookLeaderboardPannel and UserProfileImageManager call. Friends and sent requests are
// held in memory; the friends come from the setting FB_FRIENDS ("id:name:stage" items separated by
// commas), read once when first used, and a test adds its own.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
	public class FBFriend
	{
		public string id;
		public string name;
		public int stage;
	}

	public static class FB
	{
		public static bool IsLoggedIn;
		public static readonly List<FBFriend> friends = new List<FBFriend>();
		/// <summary>Each app request sent, as "TO: MESSAGE".</summary>
		public static readonly List<string> requests = new List<string>();

		static FB()
		{
			foreach (string item in (Environment.GetEnvironmentVariable("FB_FRIENDS") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
			{
				string[] parts = item.Split(':');
				friends.Add(new FBFriend { id = parts[0], name = parts[1], stage = int.Parse(parts[2]) });
			}
		}

		public static void Login(Action<bool> callback)
		{
			IsLoggedIn = true;
			callback(true);
		}

		public static void GetFriends(Action<List<FBFriend>> callback)
		{
			callback(IsLoggedIn ? new List<FBFriend>(friends) : new List<FBFriend>());
		}

		public static void AppRequest(string to, string message)
		{
			requests.Add(to + ": " + message);
			Debug.Log("Facebook request to " + to + ": " + message);
		}

		/// <summary>Answers with a blank picture for a friend, or null for an unknown id.</summary>
		public static void GetPicture(string id, Action<Texture2D> callback)
		{
			Texture2D picture = null;
			if (friends.Exists(f => f.id == id)) { picture = new Texture2D(50, 50); picture.name = id; }
			callback(picture);
		}
	}
}
