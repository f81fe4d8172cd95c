using UnityEngine;

/// <summary>
/// GameTopBannerView.cs
/// </summary>
public class GameTopBannerView : MonoBehaviour {

	public GameObject gatherStarPrefab;
	
	private static GameTopBannerView _instance;
	
	// Use this for initialization
	void Start () {
		_instance = this;
	}
	
	public static GameTopBannerView GetInstance()
	{
		return _instance;
	}
}
