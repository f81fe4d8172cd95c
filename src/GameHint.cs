using UnityEngine;

/// <summary>
/// GameHint.cs
/// </summary>
public class GameHint : MonoBehaviour {

	private static GameHint _instance;
	
	private int[] _hintCells;
	
	// Use this for initialization
	void Start () {
		_instance = this;
	}
	
	public static GameHint GetInstance()
	{
		return _instance;
	}
	
	public int[] HintCells
	{
		get { return _hintCells; }
	}
	
	/// <summary>
	/// cells is a flat list of (x, y) pairs, the move to hint at.
	/// </summary>
	public void Show(int[] cells)
	{
		_hintCells = cells;
		Debug.Log("GameHint show " + string.Join(",", cells));
	}
}
