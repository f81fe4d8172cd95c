/*
 * Runs a timed offer lasting eight hours. Reaching a trigger stage starts it and stores its start
 * time and index in PlayerPrefs, and Start reloads them. Each frame, Update recomputes whether the
 * offer is still running and shows the icon with a countdown, or hides it. The stored index also
 * scales the quantities returned by GetOfferNums.
 */
using UnityEngine;

/// <summary>
/// LimitTimeProductManager.cs
/// </summary>
public class LimitTimeProductManager : MonoBehaviour {

	public const string LIMIT_OFFER_RECORD_TYPE = "LimitOfferRecordType";
	public const string LIMIT_OFFER_RECORD_TIME = "LimitOfferRecordTime";
	public const int OFFER_LAST_TIME = 8 * 3600;  //8h
	
	private int[] offerTriggerLevel = {10, 18, 26, 39, 52, 78, 91, 104, 117, 130, 143, 156, 169, 182, 195};
	
	public GameObject iconObj;
	public UILabel timeLabel;
	
	private static LimitTimeProductManager _instance;
	
	private System.DateTime offerStartTime;
	private int offerIndex;
	private bool offerNotified = false;
	private bool offerValid;
	private double _offerTimeLeft;
	
	public bool OfferNotifyed
	{
		get { return offerNotified; }
		set { offerNotified = value; }
	}
	
	// Use this for initialization
	void Start () {
		_instance = this;
		offerNotified = false;
 
		string timeStr = PlayerPrefs.GetString(LIMIT_OFFER_RECORD_TIME, string.Empty);
		// A missing or unparsable record falls back to the year 2000, far enough back that Update
		// treats the offer as expired.
		if (timeStr.Equals(string.Empty))
		{
			offerStartTime = new System.DateTime(2000, 1, 1);
		}
		else if (!System.DateTime.TryParse(timeStr, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out offerStartTime))
		{
			offerStartTime = new System.DateTime(2000, 1, 1);
		}
 
		offerIndex = PlayerPrefs.GetInt(LIMIT_OFFER_RECORD_TYPE, 1);
	}
	
	public void EnalbeOfferWithIndex(int iii)
	{
		offerStartTime = System.DateTime.Now;
		offerIndex = iii;
     	// Invariant culture is used both here and when parsing in Start, so the saved string reads
     	// back the same whatever the device locale.
     	PlayerPrefs.SetString(LIMIT_OFFER_RECORD_TIME, offerStartTime.ToString(System.Globalization.CultureInfo.InvariantCulture));
		PlayerPrefs.SetInt(LIMIT_OFFER_RECORD_TYPE, offerIndex);
		PlayerPrefs.Save();
		offerNotified = false;
	}
 
 	public void DisalbeCurrentOffer()
	{
		// Keeps the stored index and only pushes the start time back to 2000, so the offer reads
		// as expired.
		offerStartTime = new System.DateTime(2000, 1, 1);
		PlayerPrefs.SetString(LIMIT_OFFER_RECORD_TIME, offerStartTime.ToString(System.Globalization.CultureInfo.InvariantCulture));
		PlayerPrefs.SetInt(LIMIT_OFFER_RECORD_TYPE, offerIndex);
		PlayerPrefs.Save();
		offerNotified = false;
	}
 
 	public bool IsOfferEnable()
	{
		return offerValid;
	}
 
 	public static LimitTimeProductManager GetInstance()
	{
		return _instance;
	}
 
 	public string GetTimeLeftString()
	{
		// With 3725 seconds left this gives 1 hour, 2 minutes and 5 seconds, shown as 01:02:05.
		int hours = (int)(_offerTimeLeft / 3600);
		int minutes = (int)((_offerTimeLeft / 60)%60);
		int seconds = (int)(_offerTimeLeft % 60);
  
		return (hours.ToString("00") + ":" + minutes.ToString("00") + ":" + seconds.ToString("00"));	
	}

 	// Update is called once per frame
	void Update () {
  
		//check the date difference	
		System.DateTime dateNow =  System.DateTime.Now;
    	double spanseconds = dateNow.Subtract(offerStartTime).TotalSeconds;
  
		if (spanseconds >= OFFER_LAST_TIME)
		{
			//expired
			offerValid = false;
		}
		else
		{
			//still not expired
			offerValid = true;
			_offerTimeLeft = OFFER_LAST_TIME - spanseconds;
		}
  
		if (offerValid)
		{
			iconObj.active = true;
			timeLabel.text = GetTimeLeftString();
		}
		else
		{
			iconObj.active = false;
		}
	}
 
 	public void GetOfferNums(out int n1, out int n2, out int n3, out int n4, out int n5, out int n6, out int n7)
	{
    	n1 = n2 = n3 = n4 = n5 = n6 = n7 = 0;
     
		// Integer division makes the later counts rise only every few indices; index 3 gives 26,
		// 500, 4, 4, 2, 1 and 3.
		n1 = 20 + offerIndex * 2;
		n2 = 200 + offerIndex * 100;
		n3 = 1 + offerIndex;
		n4 = 3 + offerIndex/3;
		n5 = 2 + offerIndex/4;
		n6 = 1 + offerIndex/5;
		n7 = 2 + offerIndex/3;
	}
 
 	public void CheckLimitOffer(int stage)
	{
		for (int i=0; i<offerTriggerLevel.Length; i ++)
		{
			// The offer index is the trigger's position plus one, so stage 26 starts offer 3;
			// stages not in the table leave the offer unchanged.
			if (stage == offerTriggerLevel[i])
			{
				EnalbeOfferWithIndex(i+1);
				break;
			}
		}
	}
}
