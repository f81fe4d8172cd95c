using UnityEngine;

/// <summary>
/// UIManager.cs
/// </summary>
public class UIManager : MonoBehaviour {

	public GameObject[] views;
	
	private static UIManager _instance;
	
	// Use this for initialization
	void Start () {
		_instance = this;
		// Every view starts active, so that its scripts start; the game screen is shown first.
		ShowView(1);
	}
	
	public static UIManager GetInstance()
	{
		return _instance;
	}
	
	/// <summary>
	/// The given view becomes the only active one.
	/// </summary>
	public void ShowView(int index)
	{
		for (int i=0; i<views.Length; i++)
		{
			views[i].active = (i == index);
		}
	}
}
