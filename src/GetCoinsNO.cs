using UnityEngine;

/// <summary>
/// GetCoinsNO.cs
/// </summary>
public class GetCoinsNO : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick ()
	{
		// Declining closes the dialog and does nothing else.
		MessageWindow.GetInstance().CloseDialog();
	}
}
