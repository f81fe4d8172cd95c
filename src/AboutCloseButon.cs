using UnityEngine;

/// <summary>
/// AboutCloseButton.cs
/// </summary>
public class AboutCloseButon : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// The click sound plays before the About window closes.
	/// </summary>
	void OnClick ()
	{
		MusicManager.GetInstance().PlayButtonClickSound();		
		MessageWindow.GetInstance().CloseAboutWindow();
	}
}
