using UnityEngine;

/// <summary>
/// GetCoinsYES.cs
/// </summary>
public class GetCoinsYES : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick ()
	{
		// The dialog is closed first, so the purchase flow opens without it on top.
		MessageWindow.GetInstance().CloseDialog();
 		MessageWindow.GetInstance().PurchaseDiamonds();
	}
}
