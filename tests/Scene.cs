using System.IO;
using Facebook;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds a level with the player's own builder and runs it frame by frame.</summary>
static class Scene
{
	public static MessageWindow Window { get { return MessageWindow.GetInstance(); } }
	public static GameBottomBannerView Bar { get { return GameBottomBannerView.GetInstance(); } }

	/// <summary>A first start: no saved values, no friends, then the level's first frame.</summary>
	public static void Level(int level)
	{
		PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "match3-tests-prefs.json");
		PlayerPrefs.DeleteAll();
		FB.friends.Clear();
		FB.IsLoggedIn = false;
		cn.sharesdk.unity3d.ShareSDK.failure = null;
		Levels.Register();
		Restart(level);
	}

	/// <summary>Loads the level again, keeping what was saved.</summary>
	public static void Restart(int level)
	{
		Host.exceptions = 0;
		Host.LoadLevel(level);
		Frames(1);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Host.RunFrame();
		Assert.Equal(0, Host.exceptions);
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static bool Shown(string name) { return Find(name) != null; }
	public static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }
	public static string Sprite(string name) { return Find(name).GetComponent<UISprite>().spriteName; }
	public static Vector3 Position(string name) { return Find(name).transform.localPosition; }
	public static void Click(string name) { Find(name).SendMessage("OnClick"); }

	public static void AddFriend(string id, string name, int stage)
	{
		FBFriend friend = new FBFriend();
		friend.id = id;
		friend.name = name;
		friend.stage = stage;
		FB.friends.Add(friend);
	}
}
