using UnityEngine;

/// <summary>
/// A plain lazily created singleton; the stage and coins are saved in PlayerPrefs.
/// </summary>
public class UserManager {

	public const string USER_STAGE_RECORD = "UserStageRecord";
	public const string USER_COINS_RECORD = "UserCoinsRecord";
	
	private static UserManager _instance = null;
	
	public static UserManager GetInstance()
	{
		if (_instance == null) _instance = new UserManager();
		return _instance;
	}
	
	public int Stage
	{
		get { return PlayerPrefs.GetInt(USER_STAGE_RECORD, 1); }
		set
		{
			PlayerPrefs.SetInt(USER_STAGE_RECORD, value);
			PlayerPrefs.Save();
		}
	}
	
	public int Coins
	{
		get { return PlayerPrefs.GetInt(USER_COINS_RECORD, 0); }
		set
		{
			PlayerPrefs.SetInt(USER_COINS_RECORD, value);
			PlayerPrefs.Save();
		}
	}
}
