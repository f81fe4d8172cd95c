/*
 * Clicking asks the UI manager to show view 1.
 */
using UnityEngine;

/// <summary>
/// AboutBackButton.cs
/// </summary>
public class AboutBackButton : MonoBehaviour {
	
	void OnClick()
	{
		UIManager.GetInstance().ShowView(1);	
	}
	
}
