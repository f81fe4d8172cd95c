using UnityEngine;

/// <summary>
/// AdBannerManager.cs
/// </summary>
public class AdBannerManager {

	public const string AD_REMOVED_RECORD = "AdRemovedRecord";
	
	/// <summary>
	/// Ads show unless they were bought away.
	/// </summary>
	public static bool WillDisplayAD()
	{
		return PlayerPrefs.GetInt(AD_REMOVED_RECORD, 0) != 1;
	}
}
