using UnityEngine;

/// <summary>
/// GetCoinsButton.cs
/// </summary>
public class AddCoinsButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick ()
	{
		// This opens the diamond purchase flow without first closing any dialog.
		MessageWindow.GetInstance().PurchaseDiamonds();
	}
}
