using UnityEngine;

/// <summary>
/// A plain lazily created singleton. Today's item is the run of consecutive days played, less
/// one; a missed day starts the run again.
/// </summary>
public class DailyBonusManager {

	public const string DAILY_BONUS_LAST_DAY = "DailyBonusLastDay";
	public const string DAILY_BONUS_DAYS = "DailyBonusDays";
	
	private static DailyBonusManager _instance = null;
	
	public static DailyBonusManager GetInstance()
	{
		if (_instance == null) _instance = new DailyBonusManager();
		return _instance;
	}
	
	public int GetNextUnCheckedItem()
	{
		System.DateTime today = System.DateTime.Today;
		int days = PlayerPrefs.GetInt(DAILY_BONUS_DAYS, 0);
		string dayStr = PlayerPrefs.GetString(DAILY_BONUS_LAST_DAY, string.Empty);
		System.DateTime lastDay;
		System.DateTime.TryParse(dayStr, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out lastDay);
		
		if (lastDay == today.AddDays(-1))
		{
			days ++;
		}
		else if (lastDay != today)
		{
			days = 1;
		}
		PlayerPrefs.SetInt(DAILY_BONUS_DAYS, days);
		PlayerPrefs.SetString(DAILY_BONUS_LAST_DAY, today.ToString(System.Globalization.CultureInfo.InvariantCulture));
		PlayerPrefs.Save();
		return days - 1;
	}
}
