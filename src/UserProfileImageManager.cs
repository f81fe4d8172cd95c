using UnityEngine;
using System.Collections.Generic;
using Facebook;

/// <summary>
/// A plain lazily created singleton that caches the friends' pictures.
/// </summary>
public class UserProfileImageManager {

	private static UserProfileImageManager _instance = null;
	
	private Dictionary<string, Texture2D> _profiles = new Dictionary<string, Texture2D>();
	
	public static UserProfileImageManager GetInstance()
	{
		if (_instance == null) _instance = new UserProfileImageManager();
		return _instance;
	}
	
	/// <summary>
	/// Null while the picture loads; the first call starts the load.
	/// </summary>
	public Texture2D GetProfile(string fid)
	{
		if (_profiles.ContainsKey(fid)) return _profiles[fid];
		_profiles[fid] = null;
		FB.GetPicture(fid, delegate(Texture2D picture) { _profiles[fid] = picture; });
		return null;
	}
}
