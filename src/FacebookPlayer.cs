using UnityEngine;

/// <summary>
/// FacebookPlayer.cs
/// </summary>
public class FacebookPlayer : MonoBehaviour {

	public Material _playerMDefault;
	
	private static FacebookPlayer _instance;
	
	// Use this for initialization
	void Start () {
		_instance = this;
	}
	
	public static FacebookPlayer GetInstance()
	{
		return _instance;
	}
}
