using UnityEngine;

/// <summary>
/// MyUIRoot.cs
/// </summary>
public class MyUIRoot : MonoBehaviour {

	public const int DESIGN_WIDTH = 640;
	public const int DESIGN_HEIGHT = 1136;
	
	private static MyUIRoot _instance;
	
	// Use this for initialization
	void Start () {
		_instance = this;
	}
	
	public static MyUIRoot GetInstance()
	{
		return _instance;
	}
	
	/// <summary>
	/// Half of the UI height that a screen taller than 640x1136 adds, for example 88 on 640x1312.
	/// </summary>
	public int GetMagicHeight()
	{
		int uiHeight = Screen.height * DESIGN_WIDTH / Screen.width;
		if (uiHeight > DESIGN_HEIGHT)
		{
			return (uiHeight - DESIGN_HEIGHT) / 2;
		}
		return 0;
	}
}
