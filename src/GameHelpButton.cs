using UnityEngine;

/// <summary>
/// GameHelpButton.cs
/// </summary>
public class GameHelpButton : MonoBehaviour {
	
	/// <summary>
	/// Clicking this button does nothing.
	/// </summary>
	void OnClick()
	{
	}
	
}
