/*
 * Keeps the Facebook friend list that leaderboards read. A login click calls FB.Login, and only a
 * successful login fetches the friends, whose list replaces the old one. GetInstance returns null
 * until Start has run.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook;

/// <summary>
/// FacebookLeaderboardPannel.cs
/// </summary>
public class FacebookLeaderboardPannel : MonoBehaviour {

	private static FacebookLeaderboardPannel _instance;
	
	private List<FBFriend> _friends = new List<FBFriend>();
	
	// Use this for initialization
	void Start () {
		_instance = this;
	}
	
	public static FacebookLeaderboardPannel GetInstance()
	{
		return _instance;
	}
	
	public List<FBFriend> Friends
	{
		get { return _friends; }
	}
	
	public void NotifyLoginButtonClicked()
	{
		FB.Login(OnLoginComplete);
	}
	
	void OnLoginComplete(bool success)
	{
		Debug.Log("Facebook login " + success);
		if (success)
		{
			FB.GetFriends(delegate(List<FBFriend> friends) { _friends = friends; });
		}
	}
	
	public void GiveFriendLife(string fid)
	{
		FB.AppRequest(fid, "送你一条生命！");
	}
	
	public string GetFriendNameByFacebookId(string fid)
	{
		foreach (FBFriend friend in _friends)
		{
			// The first friend with a matching id wins, and an unknown id gives an empty string.
			if (friend.id == fid) return friend.name;
		}
		return string.Empty;
	}
}
