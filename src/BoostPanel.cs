/*
 * Tracks four boost toggles, each with a fixed price, and shows their switch sprites and the
 * summed price. SwitchClick objects call NotifySwitchClick with their index, which flips one flag
 * and refreshes the display; the flags and TotalPrice are exposed through read-only properties.
 */
using UnityEngine;

/// <summary>
/// BoostPanel.cs
/// </summary>

public class BoostPanel : MonoBehaviour {
	
	private static BoostPanel _instnace;
	
	public UISprite switch1;  	// ScoreFactor
	public UISprite switch2;    // 10seconds
	public UISprite switch3;    // brush
	public UISprite switch4;   	// bomb
	
	public UILabel totalPriceLabel;
	
	/// <summary>
	/// All four boosts start selected, so the first total shown is 200 + 200 + 150 + 150 = 700.
	/// </summary>
	private bool _scoreFactorSelected = true;
	private bool _10SecondsSelected = true;
	private bool _brushSelected = true;
	private bool _bombSelected = true;
	
	private int price1 = 200;
	private int price2 = 200;
	private int price3 = 150;
	private int price4 = 150;
	
	public static BoostPanel GetInstance()
	{
		return _instnace;
	}
	
	// Use this for initialization
	void Start () {
		// GetInstance returns null until this runs; the initial switch state is drawn here.
		_instnace = this;
		UpdateSwitchStatus();
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	
	// to public the status of selected or not
	public int TotalPrice
	{
		// Sums the prices of the selected boosts only; with just the brush and bomb on it returns
		// 150 + 150 = 300.
		get{
			int temp = 0;
			if (_scoreFactorSelected)
			{
				temp += price1;
			}
			if (_10SecondsSelected)
			{
				temp += price2;
			}
			if (_brushSelected)
			{
				temp += price3;
			}
			if (_bombSelected)
			{
				temp += price4;
			}				
			return temp;
		}
	}
	
	public bool ScoreFactorSelected
	{
		get { return _scoreFactorSelected; }
	}
	
	public bool MoreSecondsSelected
	{
		get { return _10SecondsSelected; }
	}
	
	public bool BrushSelected
	{
		get { return _brushSelected; }
	}
	
	public bool BombSelected
	{
		get { return _bombSelected; }
	}
	
	public void NotifySwitchClick(int index)
	{
		// An index outside 1 to 4 flips nothing but still refreshes the display and plays the
		// sound.
		switch (index)
		{
		case 1:
			_scoreFactorSelected = !_scoreFactorSelected;
			break;
		case 2:
			_10SecondsSelected = !_10SecondsSelected;
			break;
		case 3:
			_brushSelected = !_brushSelected;
			break;
		case 4:
			_bombSelected = !_bombSelected;
			break;
		}
		
		UpdateSwitchStatus();
		MusicManager.GetInstance().PlaySE(19, 2, 1);
	}
	
	private void UpdateSwitchStatus()
	{
		if (_scoreFactorSelected)
		{
			switch1.spriteName = "switchOn";
		}
		else
		{
			switch1.spriteName = "switchOff";
		}
		
		if (_10SecondsSelected)
		{
			switch2.spriteName = "switchOn";
		}
		else
		{
			switch2.spriteName = "switchOff";
		}
		
		if (_brushSelected)
		{
			switch3.spriteName = "switchOn";
		}
		else
		{
			switch3.spriteName = "switchOff";
		}
		
		if (_bombSelected)
		{
			switch4.spriteName = "switchOn";
		}
		else
		{
			switch4.spriteName = "switchOff";
		}
		
		// Flags the sprites so NGUI redraws them with the new sprite names.
		switch1.MarkAsChanged();
		switch2.MarkAsChanged();
		switch3.MarkAsChanged();
		switch4.MarkAsChanged();
		
		totalPriceLabel.text = TotalPrice.ToString();
	}
}
