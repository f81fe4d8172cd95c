using UnityEngine;
using System.Collections;

/// <summary>
/// ShareManager.cs
/// </summary>

public class ShareManager : MonoBehaviour {
	public const string DAILY_SHARE_TIME_PREFIX = "DailyShareTimePrefix";
	
	static ShareManager _instance;
	
	private bool isShareReady;
	private System.DateTime shareTime;
	private int nextTimeH;
	private int nextTimeM;
	private int nextTimeS;
	
	public bool IsShareReady
	{
		get { return isShareReady; }
	}
	
	public string GetLeftTimeString()
	{
		return (string.Empty+nextTimeH.ToString("00")+"："+nextTimeM.ToString("00")+"："+nextTimeS.ToString("00"));	
	}
	
	public void ResetTimeRecord()
	{
		shareTime = new System.DateTime(2000, 1, 1);
		PlayerPrefs.SetString(DAILY_SHARE_TIME_PREFIX, shareTime.ToString(System.Globalization.CultureInfo.InvariantCulture));
		PlayerPrefs.Save();
	}
	
	public void ReadTimeRecord()
	{
		string timeStr = PlayerPrefs.GetString(DAILY_SHARE_TIME_PREFIX, string.Empty);
		if (timeStr.Equals(string.Empty))
		{
			shareTime = new System.DateTime(2000, 1, 1);
		}
		else if (!System.DateTime.TryParse(timeStr, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out shareTime))
		{
			shareTime = new System.DateTime(2000, 1, 1);
		}
	}
	
	public void UpdateShareTime()
	{
		System.DateTime now =  System.DateTime.Now;

		shareTime = now;
		
		PlayerPrefs.SetString(DAILY_SHARE_TIME_PREFIX, shareTime.ToString(System.Globalization.CultureInfo.InvariantCulture));
		PlayerPrefs.Save();
		
		//check the date difference	
		if (now.Year == shareTime.Year && now.Month == shareTime.Month && now.Day == shareTime.Day)
		{
			isShareReady = false;
		}
		else
		{
			isShareReady = true;
			
			nextTimeH = 23 - now.Hour;
			nextTimeM = 59 - now.Minute;
			nextTimeS = 60 - now.Second;
		}
	}
	
	public static ShareManager GetInstance()
	{
		return _instance;
	}
  
	// Use this for initialization
	void Start () {
		_instance = this;
		ReadTimeRecord();
			
#if UNITY_IPHONE || UNITY_ANDROID
		cn.sharesdk.unity3d.ShareSDK.setCallbackObjectName("Main Camera");
		cn.sharesdk.unity3d.ShareSDK.open("YOUR_SHARESDK_APP_KEY");
		Hashtable wxConfig = new Hashtable();
		wxConfig.Add("app_id", "YOUR_WECHAT_APP_ID");
		cn.sharesdk.unity3d.ShareSDK.setPlatformConfig(cn.sharesdk.unity3d.PlatformType.WeChat, wxConfig);
		cn.sharesdk.unity3d.ShareSDK.setPlatformConfig(cn.sharesdk.unity3d.PlatformType.WeChatMoments, wxConfig);
		
		Hashtable qzoneConfig = new Hashtable();
		qzoneConfig.Add("app_id", "YOUR_QQ_APP_ID");
		qzoneConfig.Add("app_key", "YOUR_QQ_APP_KEY");
		cn.sharesdk.unity3d.ShareSDK.setPlatformConfig(cn.sharesdk.unity3d.PlatformType.QZone, qzoneConfig);
		
		Hashtable qqConfig = new Hashtable();
		qqConfig.Add("app_id", "YOUR_QQ_APP_ID");
		cn.sharesdk.unity3d.ShareSDK.setPlatformConfig(cn.sharesdk.unity3d.PlatformType.QQ, qqConfig);

#endif
	}
	
	public void ShareDailyBonus()
	{
#if UNITY_IPHONE || UNITY_ANDROID
	    Hashtable content = new Hashtable();
		content["content"] = "美味消消乐，每天登陆送好礼！";
		content["image"] = "https://cdn.example/share/120.png";
		content["title"] = "美味消消乐";
		content["description"] = "萌萌哒美味糖果消除消除游戏";
		content["url"] = "https://cdn.example/share/index.htm";
		content["type"] = ((int)cn.sharesdk.unity3d.ContentType.News).ToString();
		content["siteUrl"] = "https://cdn.example/share/index.htm";
		content["site"] = "美味消消乐";
		
		cn.sharesdk.unity3d.ShareResultEvent result = new cn.sharesdk.unity3d.ShareResultEvent(ShareResultHandler);
		
		cn.sharesdk.unity3d.ShareSDK.showShareMenu(null, content, 100, 100, cn.sharesdk.unity3d.MenuArrowDirection.Up, result);
#endif

	}

	public void Share1Yuan()
	{
#if UNITY_IPHONE || UNITY_ANDROID
		Hashtable content = new Hashtable();
		content["content"] = "美味消消乐，新手礼包仅1元，礼品多多！";
		content["image"] = "https://cdn.example/share/120.png";
		content["title"] = "美味消消乐";
		content["description"] = "萌萌哒美味糖果消除消除游戏";
		content["url"] = "https://cdn.example/share/index.htm";
		content["type"] = ((int)cn.sharesdk.unity3d.ContentType.News).ToString();
		content["siteUrl"] = "https://cdn.example/share/index.htm";
		content["site"] = "美味消消乐";
		
		cn.sharesdk.unity3d.ShareResultEvent result = new cn.sharesdk.unity3d.ShareResultEvent(ShareResultHandler);
		
		cn.sharesdk.unity3d.ShareSDK.showShareMenu(null, content, 100, 100, cn.sharesdk.unity3d.MenuArrowDirection.Up, result);
#endif
	}

	public void ShareChristmasPurchase()
	{
#if UNITY_IPHONE || UNITY_ANDROID
		Hashtable content = new Hashtable();
		content["content"] = "美味消消乐，土豪礼包送土豪，我只想跟你做朋友！";
		content["image"] = "https://cdn.example/share/120.png";
		content["title"] = "美味消消乐";
		content["description"] = "萌萌哒美味糖果消除消除游戏";
		content["url"] = "https://cdn.example/share/index.htm";
		content["type"] = ((int)cn.sharesdk.unity3d.ContentType.News).ToString();
		content["siteUrl"] = "https://cdn.example/share/index.htm";
		content["site"] = "美味消消乐";
		
		cn.sharesdk.unity3d.ShareResultEvent result = new cn.sharesdk.unity3d.ShareResultEvent(ShareResultHandler);
		
		cn.sharesdk.unity3d.ShareSDK.showShareMenu(null, content, 100, 100, cn.sharesdk.unity3d.MenuArrowDirection.Up, result);
#endif
	}
	
	public void ShareFirstPurchase()
	{
#if UNITY_IPHONE || UNITY_ANDROID
		Hashtable content = new Hashtable();
		content["content"] = "美味消消乐，首充大礼，奖品多多！";
		content["image"] = "https://cdn.example/share/120.png";
		content["title"] = "美味消消乐";
		content["description"] = "萌萌哒美味糖果消除消除游戏";
		content["url"] = "https://cdn.example/share/index.htm";
		content["type"] = ((int)cn.sharesdk.unity3d.ContentType.News).ToString();
		content["siteUrl"] = "https://cdn.example/share/index.htm";
		content["site"] = "美味消消乐";
		
		cn.sharesdk.unity3d.ShareResultEvent result = new cn.sharesdk.unity3d.ShareResultEvent(ShareResultHandler);
		
		cn.sharesdk.unity3d.ShareSDK.showShareMenu(null, content, 100, 100, cn.sharesdk.unity3d.MenuArrowDirection.Up, result);
#endif
	}

	public void ShareDailyLife()
	{
#if UNITY_IPHONE || UNITY_ANDROID
 		Hashtable content = new Hashtable();
		content["content"] = "美味消消乐，每日分享有好礼！";
		content["image"] = "https://cdn.example/share/120.png";
		content["title"] = "美味消消乐";
		content["description"] = "萌萌哒美味糖果消除消除游戏";
		content["url"] = "https://cdn.example/share/index.htm";
		content["type"] = ((int)cn.sharesdk.unity3d.ContentType.News).ToString();
		content["siteUrl"] = "https://cdn.example/share/index.htm";
		content["site"] = "美味消消乐";
		
		cn.sharesdk.unity3d.ShareResultEvent result = new cn.sharesdk.unity3d.ShareResultEvent(ShareLifeResultHandler);
		
		cn.sharesdk.unity3d.ShareSDK.showShareMenu(null, content, 100, 100, cn.sharesdk.unity3d.MenuArrowDirection.Up, result);
#endif
	}

#if UNITY_IPHONE || UNITY_ANDROID
	// 作用见ShareDailyBonus
	void ShareResultHandler(cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, 
	                        Hashtable shareInfo, Hashtable error, bool end)
	{

		if (state == cn.sharesdk.unity3d.ResponseState.Success)
		{
		}
		else if (state == cn.sharesdk.unity3d.ResponseState.Fail)
		{
		}
	}
	
	// 作用见ShareDailyLife
	void ShareLifeResultHandler(cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, 
	                        Hashtable shareInfo, Hashtable error, bool end)
	{
		Debug.Log("ShareLifeResultHandler   state="+state);	
		if (error != null)
		{
			Debug.Log("Error.errorlevel="+error["errorLevel"]);	
			Debug.Log("Error.errorCode="+error["errorCode"]);
			Debug.Log("Error.errorDescription="+error["errorDescription"]);
		}
		
		if (state == cn.sharesdk.unity3d.ResponseState.Success)
		{
			if (ShareManager.GetInstance().IsShareReady)
			{
				LifeManager.GetInstance().AddLifeToFull();
				ShareManager.GetInstance().UpdateShareTime();
				MessageWindow.GetInstance().ShowWarning("分享成功，生命已经充满，祝游戏愉快！");
			}
		}
		else if (state == cn.sharesdk.unity3d.ResponseState.Fail)
		{
			MessageWindow.GetInstance().ShowWarning("分享失败（" + error["error_code"] + "），请稍候再试并联系我们！");
		}
		else 
		{
	
		}
	}
#endif

	public void ShareDummy()
	{
		MessageWindow.GetInstance().ShowWarning("分享朋友圈功能正在开发，敬请期待！");
	}

	// Update is called once per frame
	void Update () {
		System.DateTime now =  System.DateTime.Now;
		//check the date difference
		if (now.Year == shareTime.Year && now.Month == shareTime.Month && now.Day == shareTime.Day)
		{
			isShareReady = false;
			
			nextTimeH = 23 - now.Hour;
			nextTimeM = 59 - now.Minute;
			nextTimeS = 60 - now.Second;
		}
		else
		{
			isShareReady = true;
		}
	}
		
}
