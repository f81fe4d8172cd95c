/*
 * Tracks lives, failures and unlimited-life status in PlayerPrefs. Creating the instance stores
 * the first play time once, which starts the free hour. A failed stage always counts as a failure,
 * but it takes a life only when lives are limited, the hour has passed and a life remains.
 * Purchases and refills write the records directly.
 */
using UnityEngine;

/// <summary>
/// A plain lazily created singleton. A failed stage costs one of at most five lives, unless lives
/// are unlimited or the first hour of play has not passed.
/// </summary>
public class LifeManager {

	public const int MAX_LIFE = 5;
	public const string LIFE_RECORD = "LifeRecord";
	public const string FAILED_COUNT_RECORD = "FailedCountRecord";
	public const string FIRST_FAILED_TRAINED_RECORD = "FirstFailedTrainedRecord";
	public const string UNLIMITED_LIFE_RECORD = "UnlimitedLifeRecord";
	public const string FIRST_PLAY_TIME_RECORD = "FirstPlayTimeRecord";
	
	private static LifeManager _instance = null;
	
	private LifeManager()
	{
		if (PlayerPrefs.GetString(FIRST_PLAY_TIME_RECORD, string.Empty).Equals(string.Empty))
		{
			PlayerPrefs.SetString(FIRST_PLAY_TIME_RECORD, System.DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture));
			PlayerPrefs.Save();
		}
	}
	
	public static LifeManager GetInstance()
	{
		if (_instance == null) _instance = new LifeManager();
		return _instance;
	}
	
	public int Lives
	{
		// Shows five lives when no record was ever stored.
		get { return PlayerPrefs.GetInt(LIFE_RECORD, MAX_LIFE); }
	}
	
	public void NotifyStageFailed()
	{
		// The failure count grows even when no life is taken, so IsFirstFailling is true only
		// right after the very first failure.
		PlayerPrefs.SetInt(FAILED_COUNT_RECORD, PlayerPrefs.GetInt(FAILED_COUNT_RECORD, 0) + 1);
		System.DateTime firstPlay;
		// A missing record defaults to now, which counts as the first hour; an unparsable one
		// leaves the minimum date, which does not.
		System.DateTime.TryParse(PlayerPrefs.GetString(FIRST_PLAY_TIME_RECORD, System.DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture)), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out firstPlay);
		bool firstHour = System.DateTime.Now.Subtract(firstPlay).TotalHours < 1;
		// The Lives > 0 check keeps the count from dropping below zero.
		if (PlayerPrefs.GetInt(UNLIMITED_LIFE_RECORD, 0) != 1 && !firstHour && Lives > 0)
		{
			PlayerPrefs.SetInt(LIFE_RECORD, Lives - 1);
		}
		PlayerPrefs.Save();
	}
	
	public bool IsFirstFailling()
	{
		return PlayerPrefs.GetInt(FAILED_COUNT_RECORD, 0) == 1;
	}
	
	public bool IsFirstFailedTrained()
	{
		return PlayerPrefs.GetInt(FIRST_FAILED_TRAINED_RECORD, 0) == 1;
	}
	
	public void SetFirstFailedTrained()
	{
		PlayerPrefs.SetInt(FIRST_FAILED_TRAINED_RECORD, 1);
		PlayerPrefs.Save();
	}
	
	public void AddLifeToFull()
	{
		PlayerPrefs.SetInt(LIFE_RECORD, MAX_LIFE);
		PlayerPrefs.Save();
	}
	
	public void SetUnlimitedLife()
	{
		PlayerPrefs.SetInt(UNLIMITED_LIFE_RECORD, 1);
		PlayerPrefs.Save();
	}
}
