using UnityEngine;

/// <summary>
/// GameView.cs
/// </summary>
public class GameView : MonoBehaviour {

	private static GameView _instance;
	
	private int _score = 0;
	
	// Use this for initialization
	void Start () {
		_instance = this;
	}
	
	public static GameView GetInstance()
	{
		return _instance;
	}
	
	public int Score
	{
		get { return _score; }
		set { _score = value; }
	}
}
