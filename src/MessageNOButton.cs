/*
 * Clicking plays the button sound and hides the message window, with no other action.
 */
using UnityEngine;

/// <summary>
/// MessageNOButton.cs
/// </summary>
public class MessageNOButton : MonoBehaviour {
	
	void OnClick ()
	{
		Debug.Log("MessageOKButton  enter");
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().Hide();
	}
}
