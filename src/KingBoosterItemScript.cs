using UnityEngine;

/// <summary>
/// One booster button of the bottom bar; index 1..5 matches GameBottomBannerView.
/// </summary>
public class KingBoosterItemScript : MonoBehaviour {

	public int index;
	public GameObject selectedObj;
	public UILabel numberLabel;
	public GameObject lockObj;
	
	public void SetSelected(bool selected)
	{
		selectedObj.active = selected;
	}
	
	public void SetNumber(int number)
	{
		numberLabel.text = number.ToString();
	}
	
	public void SetLock(bool locked)
	{
		lockObj.active = locked;
	}
	
	void OnClick()
	{
		GameBottomBannerView.GetInstance().NotifyBoosterClicked(index);
	}
}
