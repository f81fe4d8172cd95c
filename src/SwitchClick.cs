using UnityEngine;

/// <summary>
/// SwitchClick.cs
/// </summary>
public class SwitchClick : MonoBehaviour {
	
	/// <summary>
	/// Set per switch in the Inspector, from 1 to 4, to match BoostPanel.NotifySwitchClick.
	/// </summary>
	public int index;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		BoostPanel.GetInstance().NotifySwitchClick(index);
	}
}
