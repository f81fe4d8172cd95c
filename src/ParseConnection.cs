using UnityEngine;
using Parse;

/// <summary>
/// A plain lazily created singleton. The player's record is saved on the Parse server under the
/// id kept in PlayerPrefs.
/// </summary>
public class ParseConnection {

	public const string PARSE_RECORD_ID = "ParseRecordId";
	
	private static ParseConnection _instance = null;
	
	public static ParseConnection GetInstance()
	{
		if (_instance == null) _instance = new ParseConnection();
		return _instance;
	}
	
	public void UploadRecordToServerById()
	{
		GameBottomBannerView bar = GameBottomBannerView.GetInstance();
		ParseObject record = new ParseObject("UserRecord");
		record.ObjectId = PlayerPrefs.GetString(PARSE_RECORD_ID, string.Empty);
		record["stage"] = UserManager.GetInstance().Stage;
		record["coins"] = UserManager.GetInstance().Coins;
		record["boosts"] = new int[] {bar.Boost1Num, bar.Boost2Num, bar.Boost3Num, bar.Boost4Num, bar.Boost5Num};
		record.Save();
		PlayerPrefs.SetString(PARSE_RECORD_ID, record.ObjectId);
		PlayerPrefs.Save();
	}
}
