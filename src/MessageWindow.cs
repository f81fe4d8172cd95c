/*
 * Acts as a scene-wide singleton that builds popup windows and banners from prefabs, parents them
 * under its own transform and keeps one field per window kind, so a repeated Show call for a kind
 * that is still open is ignored. Most popups enter with two iTween legs, from local y 1136 past
 * rest to -40 and then back to 0, and each leg ends by calling a callback on this object by method
 * name. Most Close methods destroy their window at once and then call CloseDialog. Update runs
 * frame countdowns that close the stage-target and splash-time banners once they have settled.
 * ShowStageTargetBanner starts a one-time tutorial per stage, recorded in PlayerPrefs, and
 * CheckNextTrainingStep advances it through magicStepIndex.
 */
using UnityEngine;
using System;

public class MessageWindow : MonoBehaviour {

	/// <summary>
	/// Local z depth for each window kind. Each window uses the same z for its start position and
	/// for both tween legs, so its depth stays fixed while it slides. Several kinds share a value,
	/// for example -56, -73 and -85.
	/// </summary>
	private const int MESSAGE_WINOW_Z_BASE = -40;
	private const int MESSAGE_WINDOW_Z_ORDER_BOOST_PURCHASE = -58;
	private const int MESSAGE_WINDOW_Z_ORDER = - 60;
	private const int MESSAGE_WINDOW_Z_SETTING_WINDOW = - 80;
	private const int MESSAGE_WINDOW_Z_ORDER_1 = - 56;
	private const int MESSAGE_WINDOW_Z_ORDER_7 = - 57;
	private const int MESSAGE_WINDOW_Z_ORDER_PURCHASE_BOOSTER = - 79;
	private const int MESSAGE_WINDOW_Z_ORDER_8 = - 85;
	private const int MESSAGE_WINDOW_Z_ORDER_9 = - 59;
	private const int MESSAGE_WINDOW_Z_ORDER_12 = - 62;
	private const int MESSAGE_WINDOW_Z_ORDER_WARNING_WINDOW = - 85;
	private const int MESSAGE_WINDOW_Z_ORDER_PURCHASE_LIFE = - 70;
	
	private const int MESSAGE_WINDOW_Z_ORDER_PURCHASE_CORNS = - 69;
	private const int MESSAGE_WINDOW_Z_ORDER_EMAIL = - 56;
	private const int MESSAGE_WINDOW_Z_ORDER_FIRSTPURCHASE = - 56;
	private const int MESSAGE_WINDOW_Z_ORDER_FACEBOOKMESSAGE = - 56;
	private const int MESSAGE_WINDOW_Z_ORDER_WARNING = - 85;
	private const int MESSAGE_WINDOW_Z_ORDER_PURCHASE_COINS = - 66;
	private const int MESSAGE_WINDOW_Z_ORDER_PURCHASE_DIAMONDS = - 70;
	private const int MESSAGE_WINDOW_Z_ORDER_BOOST_UNLOCK = -68;
	private const int MESSAGE_WINDOW_Z_ORDER_BOOST_TRAINING = - 61;
	private const int MESSAGE_WINDOW_Z_ORDER_BOSS_SELECTOR = - 55;
	private const int MESSAGE_WINDOW_Z_ORDER_TOUCH_TO_USE = - 54;
	private const int MESSAGE_WINDOW_Z_ORDER_OUT_MOVES = - 58;
	private const int MESSAGE_WINDOW_Z_ORDER_TRAINING = - 66;
	private const int MESSAGE_WINDOW_Z_DAILY_BONUS = -62;
	private const int MESSAGE_WINDOW_Z_ORDER_BONUS_FLASH = - 73;
	private const int MESSAGE_WINDOW_Z_ORDER_FIRST_PURCHASE_SLASH = -73;
	private const int MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_PURCHASE = -56;
	private const int MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_PURCHASE_SLASH = -73;
	private const int MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_BUY_BOOSTER = -72;
	private const int MESSAGE_WINDOW_Z_ORDER_ABOUT_WINDOW = -62;
	
	/// <summary>
	/// Prefabs assigned in the Inspector. Each Show method instantiates one of them, and
	/// Instantiate throws on a null prefab, so any prefab that a reachable Show path uses must be
	/// assigned.
	/// </summary>
	public GameObject messageWindowPrefab;
	public GameObject warningWindowPrefab;
	public GameObject purchaseDiamondsWindowPrefab;
	public GameObject purchaseCoinsWindowPrefab;
	public GameObject lifePurchaseWindowPrefab;
	public GameObject stageFailedWindowPrefab;
	public GameObject friendAppRequestWindowPrefab;
	public GameObject settingWindowPrefab;
	public GameObject aboutWindowPrefab;
	public GameObject miikWindowPrefab;
	public GameObject dailySpinWindowPrefab;
	public GameObject limitOfferWindowPrefab;
	public GameObject stageTargetBannerPrefab;
	public GameObject splashTimeBannerPrefab;
	public GameObject pauseWindowPrefab;
	public GameObject reviewWindowPrefab;
	public GameObject purchaseBoosterWindowPrefab;

	public GameObject trainingBoosterPrefab;

	public GameObject boostPurchasePrefab;
	public GameObject emailWindowPrefab;
	
	public GameObject firstPurchaseWindowPrefab;

	public GameObject fMessageWindowPrefab;
	
	public GameObject trainingWindowPrefab;
	public GameObject trainingWindowExPrefab;

	public GameObject boostUnlockMessagePrefab;

	public GameObject boostTrainingPrefab;

	public GameObject bossStageSelectorWindowPrefab;

	public GameObject touchToUseWindowPrefab;
	
	public GameObject OutMovesWindowPrefab;
	
	public GameObject dailyBonusWindowPrefab;

	public GameObject bonusFlashWindowPrefab;

	public GameObject firstPurchaseFlashWindowPrefab;

	public GameObject christmasPurchaseWindowPrefab;
	
	public GameObject christmasPurchaseFlashWindowPrefab;

	public GameObject buyBoosterWindowPrefab;

	/// <summary>
	/// The live instance of each window kind, or null when that kind is not shown. Show methods
	/// test these fields to refuse a duplicate. Close methods destroy the instance and null the
	/// field, which lets the matching Show run again.
	/// </summary>
	GameObject _dialog;
	GameObject _diamondPurchaseWindow;
	GameObject _coinsPurchaseWindow;
	GameObject _lifePurchaseWindow;
	GameObject _stageFailedWindow;
	GameObject _stagePlayDialog;
	GameObject _friendAppRequestWindow;
	GameObject _backupDialog;
	GameObject _settingWindow;
	GameObject _aboutWindow;
	GameObject _miikWindow;
	GameObject _dailySpinWindow;
	GameObject _LimitOfferWindow;
	GameObject _stageTargetBanner;
	GameObject _splashTimeBannerObject;
	GameObject _pauseWindow;
	GameObject _reviewWindow;
	GameObject _boostPurchaseWindow;
	GameObject _purchaseBoosterWindow;
	GameObject _trainingBoosterWindow;
	GameObject _emailWindow;
	GameObject _firstPurchaseWindow;
	GameObject _fMessageWindow;
	GameObject _trainingWindow;
	GameObject _boostUnlockMessageWindow;
	GameObject _boostTrainingWindow;
	GameObject _bossStageSelectorWindow;
	GameObject _touchToUseWindow;
	GameObject _outMovesWindow;
	GameObject _dailyBonusWindow;
	GameObject _bonusFlashWindow;
	GameObject _firstPurchaseFlashWindow;
	GameObject _christmasPurchaseWindow;
	GameObject _christmasPurchaseFlashWindow;
	GameObject _buyBoosterWindow;

	/// <summary>
	/// Holds only the plain message or warning window. Hide destroys this object, and
	/// IsMessageWindowOn reports on it alone.
	/// </summary>
	private GameObject _window;
	private GameObject _purchaseWindow;
	
	/// <summary>
	/// Values stored in _type and exposed through Type, so code can tell which confirmation or
	/// purchase window was opened last.
	/// </summary>
	public const int MESSAGE_WINDOW_NEW_GAME_CONFIRM = 1;
	public const int MESSAGE_WINDOW_BUY_CORNS_CONFIRM = 2;
	
	public const int MESSAGE_WINDOW_WARNING = 3;
	public const int MESSAGE_WINDOW_PRUCHASE_CORNS = 4;
	
	public const int MESSAGE_WINDOW_PURCHASE_IN_GAME= 5;
	
	public const int MESSAGE_WINDOW_CUSTOMER_REVIEW = 6;
	public const int MESSAGE_WINDOW_EXIT_GAME_CONFIRM = 7;
	public const int MESSAGE_WINDOW_QUIT_GAME = 8;
	public const int MESSAGE_WINDOW_GIVE_UP_GAME = 9;
	
	public const int MESSAGE_WINDOW_FACEBOOK_LOGIN = 10;
	
	/// <summary>
	/// Singleton reference set in Start. GetInstance returns null until this component's Start has
	/// run.
	/// </summary>
	private static MessageWindow _instance = null;
	
	private int bonus = 0;

	private int _type = 0;
	
	/// <summary>
	/// Length of each iTween leg in seconds, so a two-leg entry or a two-leg exit takes 0.4 seconds
	/// in total.
	/// </summary>
	private float tweenTime = 0.2f;
	
	/// <summary>
	/// Overshoot distance. A window slides from y 1136 down to -40, which is this value negated,
	/// and then settles back up to 0.
	/// </summary>
	private float boundValue = 40.0f;
	
	/// <summary>
	/// Frames the stage-target banner stays up after it settles. Update closes it on the first
	/// frame its counter exceeds this value, which is the 121st frame.
	/// </summary>
	public const int BANNER_FRAME_MAX = 120;
	
	/// <summary>
	/// Countdown state for the splash-time banner. OnSplashTimeBannerInComplete2 arms it and Update
	/// reads it against a literal limit of 60.
	/// </summary>
	private bool _splashTimeBanner = false;
	
	private int _splashTimeTannerIndex = 0;
	
	/// <summary>
	/// The y position used for training banners, after the +20 offset and the optional +42 offset
	/// in the ShowTrainingBanner methods.
	/// </summary>
	private int trainingTargetPos = 0;
	
	/// <summary>
	/// Tutorial step within the current stage. ShowStageTargetBanner sets it to 1 on most training
	/// stages, and CheckNextTrainingStep moves it forward so that each step runs once.
	/// </summary>
	private int magicStepIndex = 0;
	
	/// <summary>
	/// Remembers the timed argument of the latest training banner. The +42 ad offset is applied
	/// only when this is false.
	/// </summary>
	private bool _timedFlag = false;
	
	/// <summary>
	/// Set when a training banner is created and cleared by CloseTrainingBanner.
	/// CloseTrainingBanner returns early when it is not set.
	/// </summary>
	private bool _trainingBannerShow = false;
	
	/// <summary>
	/// Countdown state for the stage-target banner. OnBannerInComplete2 arms it and Update advances
	/// it one step per frame.
	/// </summary>
	private bool _showBanner = false;
	
	private int _bannerIndex = 0;
	
	/// <summary>
	/// True from the start of a stage-target exit slide until OnCloseBannerComplete2 runs, so a
	/// second close request during the slide does nothing.
	/// </summary>
	private bool _bannerClosing = false;
	
	/// <summary>
	/// Prefix of the PlayerPrefs keys that mark stages whose tutorial has been shown. For example,
	/// stage 6 uses this prefix followed by "6".
	/// </summary>
	private const string STAGE_TRAINED_RECORD_PREFIX = "StageTrainedRecordPrefix";

	/// <summary>
	/// Boost index of the latest boost purchase window. It is 1 before any window has opened.
	/// </summary>
	private int _backBoostIndex = 1;
	
	/// <summary>
	/// True while the stage-target banner is sliding in. CloseStageTargetBanner refuses to run
	/// until OnBannerInComplete2 clears it.
	/// </summary>
	private bool _showingStageTargetBanner = false;
	
	private int purchaseBoosterIndex = 1;
	
	/// <summary>
	/// Request kinds for the friend request window. ConfirmFriendAppRequest acts on the life kind
	/// and does nothing for the other two.
	/// </summary>
	public const int FRIEND_APP_REQUEST_TYPE_NONE = 0;
	public const int FRIEND_APP_REQUEST_TYPE_LIFE = 1;
	public const int FRIEND_APP_REQUEST_TYPE_LIFE_CONFIRM = 2;
	
	/// <summary>
	/// Kind, friend id and message of the current friend request. The message field keeps its old
	/// value when a later call passes null.
	/// </summary>
	private int friendAppRequestType = 0;
	private string friendId;
	private string appRequestMessage;
	
	/// <summary>
	/// Bonus kinds that ShowBonusFlashWindow understands. Any other value leaves the prefab's icon
	/// and scale unchanged.
	/// </summary>
	public const int BONUS_TYPE_COINS = 1;
	public const int BONUS_TYPE_DIAMOND = 2;
	public const int BONUS_TYPE_PROP1 = 3;
	public const int BONUS_TYPE_PROP2 = 4;
	public const int BONUS_TYPE_PROP3 = 5;
	public const int BONUS_TYPE_PROP4 = 6;
	public const int BONUS_TYPE_LIFE = 7;
	
	/// <summary>
	/// Registers this component as the singleton. If a second MessageWindow exists in the scene,
	/// whichever Start runs last wins.
	/// </summary>
	void Start () {
		_instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		// Stage-target banner timeout. It counts frames after the banner settles and closes the
		// banner once the count passes BANNER_FRAME_MAX. _showBanner is cleared first so later
		// frames do not request the close again.
		if(_showBanner)
		{
			_bannerIndex++;
			if(_bannerIndex>BANNER_FRAME_MAX)
			{
				_showBanner = false;
				CloseStageTargetBanner();
			}
		}
		
		
		// The same scheme for the splash-time banner with a limit of 60, so the banner closes on
		// the 61st frame after it settles.
		if(_splashTimeBanner)
		{
			_splashTimeTannerIndex++;
			if(_splashTimeTannerIndex>60)
			{
				_splashTimeBanner = false;
				CloseSplashTimeBanner();
			}
		}
		
	}
	
	public static MessageWindow GetInstance()
	{
		return _instance;
	}
	
	/// <summary>
	/// Shows a warning text after removing any current message window and any dialog. Unlike most
	/// windows, it appears at once at z -85 with no slide. It has no Close method of its own, and
	/// Hide removes it.
	/// </summary>
	public void ShowWarning(string message)
	{
		Hide();
		if(_dialog != null)
		{
			Destroy(_dialog);
			_dialog = null;
		}

		_window = (GameObject) Instantiate(warningWindowPrefab);
		_window.transform.parent = this.transform;
		_window.transform.localScale = new Vector3(1, 1, 1);
		_window.transform.localPosition = new Vector3(0, 0, -85);

		// FindChild returns null if the prefab lacks a child named Message-Label, and the chained
		// GetComponent call would then throw.
		UILabel messageLabel = (UILabel) _window.transform.FindChild("Message-Label").GetComponent(typeof(UILabel));
		messageLabel.text = message;

		_type = MESSAGE_WINDOW_WARNING;
	}

	/// <summary>
	/// Works like ShowWarning but uses messageWindowPrefab and stores the caller's type, which Type
	/// then returns until another window overwrites it.
	/// </summary>
	public void ShowMessage(string title, string message, int type)
	{
		Hide();
		if(_dialog != null)
		{
			Destroy(_dialog);
			_dialog = null;
		}
		_window = (GameObject)Instantiate(messageWindowPrefab);
		_window.transform.parent = this.transform;
		_window.transform.localScale = new Vector3(1,1,1);
		_window.transform.localPosition = new Vector3(0,0,-85);

		UILabel messageLabel = (UILabel)_window.transform.FindChild("Message-Label").GetComponent(typeof(UILabel));
		messageLabel.text = message;

		_type = type;


	}

	/// <summary>
	/// Starts the stage play dialog's exit by dipping it to y -40. OnOutComplete11 carries it
	/// upward and OnOutComplete12 destroys it. iTween finds these callbacks by name on this object,
	/// so renaming one breaks the chain without a compile error.
	/// </summary>
	public void CloseStagePlayDialog() {
		if(_stagePlayDialog != null)
		{
			iTween.MoveTo(_stagePlayDialog, iTween.Hash("position", new Vector3(0, -boundValue, -85), "time", tweenTime, "islocal", true,
				"onComplete", "OnOutComplete11", "onCompleteTarget", this.gameObject));
		}

	}
	
	/// <summary>
	/// Second exit leg, which moves the dialog from y -40 up to 1136 at z -85.
	/// </summary>
	void OnOutComplete11() {
		iTween.MoveTo(_stagePlayDialog, iTween.Hash("position", new Vector3(0, 1136, -85), "time", tweenTime, "islocal", true,
			"onComplete", "OnOutComplete12", "onCompleteTarget", this.gameObject));
	}
	
	/// <summary>
	/// Destroys the dialog when the exit slide ends and clears the field. The null check skips this
	/// when the dialog is already gone.
	/// </summary>
	void OnOutComplete12() {
		if(_stagePlayDialog != null) {
			Destroy(_stagePlayDialog);
			_stagePlayDialog = null;
		}
	}

	public void ShowStagePlayDialog()
	{
	}

	/// <summary>
	/// Settles the stage play dialog at the origin with z -9 and chains no further callback.
	/// </summary>
	public void OnInComplete11() {
		iTween.MoveTo(_stagePlayDialog, iTween.Hash("position", new Vector3(0, 0, -9), "time", tweenTime, "islocal", true));
	}
	
	public void ShowGamePassDialog()
	{
	}

	public void AddBonus()
	{
	}

	private void OnStagePassInComplete1()
	{
		AddBonus();
	}
	/// <summary>
	/// Settles _dialog at z -8 and then runs OnStagePassInComplete1, which calls AddBonus.
	/// </summary>
	private void OnStagePassInComplete()
	{
		iTween.MoveTo(_dialog, iTween.Hash("position", new Vector3(0, 0, -8), "time", tweenTime, "islocal", true,
			"onComplete", "OnStagePassInComplete1", "onCompleteTarget", this.gameObject));
	}

	public void ShowStagePass(int s)
	{
	}
	
	/// <summary>
	/// Settles _dialog at the origin at z -8 and chains no further callback.
	/// </summary>
	void OnInComplete1() {
		iTween.MoveTo(_dialog, iTween.Hash("position", new Vector3(0, 0, -8), "time", tweenTime, "islocal", true));
	}

	public void ShowPauseDialog()
	{
	}

	public void ShowStepUp()
	{
	}
	
	public void ShowTimeUp()
	{
	}
	
	/// <summary>
	/// Starts the two-leg exit of _dialog: first to y -40, then OnOutComplete1 moves it to y 1136,
	/// then OnOutComplete2 destroys it. Most Close methods call this after destroying their own
	/// window. When _dialog is null the call has no effect.
	/// </summary>
	public void CloseDialog()
	{
		if(_dialog != null)
		{
			iTween.MoveTo(_dialog, iTween.Hash("position", new Vector3(0, -boundValue, -8), "time", tweenTime, "islocal", true,
				"onComplete", "OnOutComplete1", "onCompleteTarget", this.gameObject));
		}
	}
	
	/// <summary>
	/// Second leg of the dialog exit, chained by name from CloseDialog.
	/// </summary>
	void OnOutComplete1() {
		Debug.Log ("OnOutComplete1 enter");
		iTween.MoveTo(_dialog, iTween.Hash("position", new Vector3(0, 1136, -8), "time", tweenTime, "islocal", true,
			"onComplete", "OnOutComplete2", "onCompleteTarget", this.gameObject));
	}
	
	/// <summary>
	/// Final step of the dialog exit. Destroying _dialog and clearing the field turns DialogOn
	/// false.
	/// </summary>
	void OnOutComplete2() {
		Debug.Log ("OnOutComplete2 enter");
		if(_dialog != null) {
			Debug.Log ("OnOutComplete2 destroy dialog");
			Destroy(_dialog);
			_dialog = null;
		}
	}

	/// <summary>
	/// Boost purchase exit. The window dips to y -40, then OnCloseBoostPurchaseWindowComplete1
	/// carries it to 1136+264 = 1400, then Complete2 destroys it and calls CloseDialog. This method
	/// has no null check, so it expects the window to exist.
	/// </summary>
	public void CloseBoostPurchaseWindow() {
		iTween.MoveTo(_boostPurchaseWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_BOOST_PURCHASE), "time", tweenTime, "islocal", true,
			"onComplete", "OnCloseBoostPurchaseWindowComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnCloseBoostPurchaseWindowComplete1() {
		iTween.MoveTo(_boostPurchaseWindow, iTween.Hash("position", new Vector3(0, 1136+264, MESSAGE_WINDOW_Z_ORDER_BOOST_PURCHASE), "time", tweenTime, "islocal", true,
			"onComplete", "OnCloseBoostPurchaseWindowComplete2", "onCompleteTarget", this.gameObject));
	}
	
	/// <summary>
	/// Destroys the boost window only after both exit legs finish. That is why the Show guard keeps
	/// refusing a new boost window during the 0.4-second exit.
	/// </summary>
	void OnCloseBoostPurchaseWindowComplete2() {
		if(_boostPurchaseWindow != null) {
			Destroy(_boostPurchaseWindow);
			_boostPurchaseWindow = null;
		}
		CloseDialog();
	}

	public int BackBoostIndex
	{
		get{
			return _backBoostIndex;
		}
	}

	/// <summary>
	/// Opens the boost purchase window for boosts 1 to 5 and sets the icon PropItemN and the price
	/// label. For example, index 3 shows PropItem3 with 36. Other indices leave the prefab's icon
	/// and label as they are but still store the index. A call while the window is open is ignored.
	/// </summary>
	public void ShowBoostPurchaseWindow(int boostIndex) {
		if(_boostPurchaseWindow!=null)
		{
			return;
		}
		Hide();
		// The index is stored before the window is built, so BackBoostIndex already reports the
		// new boost while the window slides in.
		_backBoostIndex  = boostIndex;
		_boostPurchaseWindow = (GameObject) Instantiate(boostPurchasePrefab);
		_boostPurchaseWindow.transform.parent = this.transform;
		_boostPurchaseWindow.transform.localScale = new Vector3(1, 1, 1);
		// Entry pattern shared by most windows below: place the window at y 1136 with its own z,
		// tween to y -40 over tweenTime, then a named callback tweens it to y 0.
		_boostPurchaseWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_BOOST_PURCHASE);
		
		
		UISprite boostIcon = (UISprite) _boostPurchaseWindow.transform.FindChild("boostIcon").GetComponent(typeof(UISprite));
		UILabel ButtonTextLabel = (UILabel) _boostPurchaseWindow.transform.FindChild("price-Label").GetComponent(typeof(UILabel));

		switch(boostIndex)
		{
		case 1:
			boostIcon.spriteName = "PropItem1";
			ButtonTextLabel.text = 15.ToString();
			break;
		case 2:
			boostIcon.spriteName = "PropItem2";
			ButtonTextLabel.text = 24.ToString();
			break;
		case 3:
			boostIcon.spriteName = "PropItem3";
			ButtonTextLabel.text = 36.ToString();
			break;
		case 4:
			boostIcon.spriteName = "PropItem4";
			ButtonTextLabel.text = 24.ToString();
			break;
		case 5:
			boostIcon.spriteName = "PropItem5";
			ButtonTextLabel.text = 15.ToString();
			break;
		}
		
		
		// First entry leg. When it ends, OnBoostPurchaseWindowInComplete1 is invoked by name and
		// runs the settle leg.
		iTween.MoveTo(_boostPurchaseWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_BOOST_PURCHASE), "time", tweenTime, "islocal", true,
			"onComplete", "OnBoostPurchaseWindowInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	/// <summary>
	/// Settle leg to the rest position. Its completion callback OnBoostPurchaseWindowInComplete2 is
	/// an empty method.
	/// </summary>
	void OnBoostPurchaseWindowInComplete1() {
		Debug.Log ("OnOutComplete1 enter");
		
		iTween.MoveTo(_boostPurchaseWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_BOOST_PURCHASE), "time", tweenTime, "islocal", true,
			"onComplete", "OnBoostPurchaseWindowInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnBoostPurchaseWindowInComplete2() {
	}


	/********CloseReviewWindow*******/
	public void CloseReviewWindow() {
		// Review window exit, in the same three steps as the boost purchase close: dip to -40,
		// rise to 1400, then destroy the window and call CloseDialog.
		iTween.MoveTo(_reviewWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
			"onComplete", "OnCloseReviewWindowComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnCloseReviewWindowComplete1() {
		iTween.MoveTo(_reviewWindow, iTween.Hash("position", new Vector3(0, 1136+264, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
			"onComplete", "OnCloseReviewWindowComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnCloseReviewWindowComplete2() {
		if(_reviewWindow != null) {
			Destroy(_reviewWindow);
			_reviewWindow = null;
		}
		CloseDialog();
	}
	
	/// <summary>
	/// Opens the review window with the standard two-leg entry at MESSAGE_WINDOW_Z_ORDER_1. A call
	/// while it is open is ignored.
	/// </summary>
	public void ShowReviewWindow() {
		if(_reviewWindow!=null)
		{
			return;
		}
		Hide();
		_reviewWindow = (GameObject) Instantiate(reviewWindowPrefab);
		_reviewWindow.transform.parent = this.transform;
		_reviewWindow.transform.localScale = new Vector3(1, 1, 1);
		_reviewWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_1);
		
		iTween.MoveTo(_reviewWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
			"onComplete", "OnReviewWindowInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnReviewWindowInComplete1() {
		Debug.Log ("OnOutComplete1 enter");
		
		iTween.MoveTo(_reviewWindow, iTween.Hash("position", new Vector3(0, 0, -60), "time", tweenTime, "islocal", true,
			"onComplete", "OnReviewWindowInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnReviewWindowInComplete2() {
	}
	
	

	/**************ClosePauseWindow****************/
	public void ClosePauseWindow() {
		// Closes the pause window at once with no exit slide, then resumes the game. The resume
		// call runs even when no pause window existed.
		if(_pauseWindow != null) {
			Destroy(_pauseWindow);
			_pauseWindow = null;
		}
		CloseDialog();
		GameEngine.GetInstance().GameResume();

	}
	
	void OnClosePauseWindowComplete1() {
		iTween.MoveTo(_pauseWindow, iTween.Hash("position", new Vector3(0, 1136+264, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
			"onComplete", "OnClosePauseWindowComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnClosePauseWindowComplete2() {
		if(_pauseWindow != null) {
			Destroy(_pauseWindow);
			_pauseWindow = null;
		}
		CloseDialog();
		GameEngine.GetInstance().GameResume();
	}
	
	/// <summary>
	/// Pauses the game before building the window, so the close must go through ClosePauseWindow
	/// for the game to resume. A repeat call while the window is open returns before pausing again.
	/// </summary>
	public void ShowPauseWindow() {
		if(_pauseWindow!=null)
		{
			return;
		}
		Hide();
		GameEngine.GetInstance().GamePause();
		_pauseWindow = (GameObject) Instantiate(pauseWindowPrefab);
		_pauseWindow.transform.parent = this.transform;
		_pauseWindow.transform.localScale = new Vector3(1, 1, 1);
		_pauseWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_1);
		
		iTween.MoveTo(_pauseWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
			"onComplete", "OnPauseWindowInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnPauseWindowInComplete1() {
		iTween.MoveTo(_pauseWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
			"onComplete", "OnPauseWindowInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnPauseWindowInComplete2() {
	}


	/// <summary>
	/// Splash-time banner exit, normally started by Update's countdown. The banner dips, rises to
	/// 1400, and then OnCloseSplashTimeBannerComplete2 destroys it and tells GameEngine that splash
	/// time starts.
	/// </summary>
	public void CloseSplashTimeBanner() {	
		iTween.MoveTo(_splashTimeBannerObject, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
			"onComplete", "OnCloseSplashTimeBannerComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnCloseSplashTimeBannerComplete1() {
		iTween.MoveTo(_splashTimeBannerObject, iTween.Hash("position", new Vector3(0, 1136+264, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
			"onComplete", "OnCloseSplashTimeBannerComplete2", "onCompleteTarget", this.gameObject));
	}
	
	/// <summary>
	/// The engine is notified only after the banner has fully left and been destroyed, so splash
	/// time starts with the banner gone.
	/// </summary>
	void OnCloseSplashTimeBannerComplete2() {
		if(_splashTimeBannerObject != null) {
			Destroy(_splashTimeBannerObject);
			_splashTimeBannerObject = null;
		}
		CloseDialog();
		GameEngine.GetInstance().NotifySplashTimeStart();
	}
	
	/// <summary>
	/// Shows the splash-time banner. It closes itself 61 frames after settling, so callers do not
	/// need to close it.
	/// </summary>
	public void ShowSplashTimeBanner() {
		if(_splashTimeBannerObject!=null)
		{
			return;
		}
		Hide();
		_splashTimeBannerObject = (GameObject) Instantiate(splashTimeBannerPrefab);
		_splashTimeBannerObject.transform.parent = this.transform;
		_splashTimeBannerObject.transform.localScale = new Vector3(1, 1, 1);
		_splashTimeBannerObject.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_1);
		
		
		iTween.MoveTo(_splashTimeBannerObject, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
			"onComplete", "OnSplashTimeBannerInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnSplashTimeBannerInComplete1() {
		iTween.MoveTo(_splashTimeBannerObject, iTween.Hash("position", new Vector3(0, 0, -60), "time", tweenTime, "islocal", true,
			"onComplete", "OnSplashTimeBannerInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	/// <summary>
	/// Arms the Update countdown only once the banner has settled, so the 60-frame limit counts
	/// from the rest position.
	/// </summary>
	void OnSplashTimeBannerInComplete2() {
		_splashTimeBanner = true;
		_splashTimeTannerIndex = 0;
	}


	/// <summary>
	/// True while a training banner object exists, whether the banner is timed or not.
	/// </summary>
	public bool IsShowTrainingBanner()
	{
		return _trainingWindow != null;
	}

	/// <summary>
	/// Shows a training text from trainingWindowExPrefab and returns at once if any training banner
	/// already exists. This method and ShowTrainingBanner place the banner directly at its target
	/// position with no tween.
	/// </summary>
	public void ShowTrainingBannerEx(string text, bool timed = true, int targetX = 0, int targetY = 0)
	{
		if(_trainingWindow!=null)
		{
			return;
		}

		// Set before Hide and before the banner is built, so CloseTrainingBanner will accept a
		// close for this banner.
		_trainingBannerShow = true;

		Hide();
		Debug.Log ("ShowTrainingBannerEx  enter");
		_timedFlag = timed;
		
		// Y offset: +20 in every case, plus 42 when the banner is untimed and an ad will display.
		// Example: targetY -140, untimed, ad shown gives -140 + 20 + 42 = -78 for both the banner
		// and trainingTargetPos.
		targetY = targetY+20;
		trainingTargetPos = targetY;
		if(!timed)
		{
			if(AdBannerManager.WillDisplayAD())
			{
				trainingTargetPos = trainingTargetPos + 42;
				targetY = targetY + 42;
			}
		}
		
		_trainingWindow = (GameObject) Instantiate(trainingWindowExPrefab);
		_trainingWindow.transform.parent = this.transform;
		_trainingWindow.transform.localScale = new Vector3(1, 1, 1);
		// This y 1136 position is overwritten below once the label is filled, so the banner ends
		// up at (targetX, targetY).
		_trainingWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_TRAINING);
		
		
		UILabel titleLabel3 = (UILabel) _trainingWindow.transform.FindChild("message").GetComponent(typeof(UILabel));
		titleLabel3.text = text;
		_trainingWindow.transform.localPosition = new Vector3(targetX, targetY, MESSAGE_WINDOW_Z_ORDER_TRAINING);
	}

	/// <summary>
	/// Same as ShowTrainingBannerEx but built from trainingWindowPrefab, and every argument must be
	/// given.
	/// </summary>
	public void ShowTrainingBanner(string text, bool timed, int targetX, int targetY)
	{
		if(_trainingWindow!=null)
		{
			return;
		}
		
		_trainingBannerShow = true;

		Hide();
		
		targetY = targetY+20;
		_timedFlag = timed;
		trainingTargetPos = targetY;
		if(!timed)
		{
			if(AdBannerManager.WillDisplayAD())
			{
				trainingTargetPos = trainingTargetPos + 42;
				targetY = targetY + 42;
			}
		}
		
		_trainingWindow = (GameObject) Instantiate(trainingWindowPrefab);
		_trainingWindow.transform.parent = this.transform;
		_trainingWindow.transform.localScale = new Vector3(1, 1, 1);
		_trainingWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_TRAINING);
		

		UILabel titleLabel3 = (UILabel) _trainingWindow.transform.FindChild("message").GetComponent(typeof(UILabel));
		titleLabel3.text = text;
		_trainingWindow.transform.localPosition = new Vector3(targetX, targetY, MESSAGE_WINDOW_Z_ORDER_TRAINING);
	}
	void OnTrainingInComplete1() {
		Debug.Log ("OnOutComplete1 enter");
		iTween.MoveTo(_trainingWindow, iTween.Hash("position", new Vector3(0, trainingTargetPos, -60), "time", tweenTime, "islocal", true,
			"onComplete", "OnTrainingInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnTrainingInComplete2() {
		if(_timedFlag)
		{
			_showBanner = true;
			_bannerIndex = 0;
		}
	}

	/// <summary>
	/// Destroys the current training banner at once and asks GameEngine for any pending training
	/// step. Does nothing if no banner exists or if the banner has already been marked closed.
	/// </summary>
	public void CloseTrainingBanner() {
		if(_trainingWindow == null)
		{
			return;
		}
		if(!_trainingBannerShow)
		{
			return;
		}

		_trainingBannerShow = false;

		if(_trainingWindow!=null) {
			Destroy(_trainingWindow);
			_trainingWindow = null;
		}
		CloseDialog();
		// Runs after the field is cleared, so a pending step can open a new training banner
		// without being stopped by the duplicate check in ShowTrainingBanner.
		GameEngine.GetInstance().CheckTrainingPending();

	}
	void OnCloseTrainingComplete1() {
		iTween.MoveTo(_stageTargetBanner, iTween.Hash("position", new Vector3(0, 1136+264, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
			"onComplete", "OnCloseTrainingComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnCloseTrainingComplete2() {
		if(_stageTargetBanner != null) {
			Destroy(_stageTargetBanner);
			_stageTargetBanner = null;
		}
		CloseDialog();
		
		GameEngine.GetInstance().CheckTrainingPending();
	}


	public void CheckNextTrainingStepForStage4()
	{
	
	
	}

	public void CheckNextTrainingStepForStage3()
	{
		
		
	}

	/// <summary>
	/// Advances the tutorial on a training stage. For stage 1 and stages 3 to 48 that have a branch
	/// here, step 1 shows a timed follow-up banner, uncovers the board and sets step 2. Stage 2 has
	/// an extra step that highlights a second move before the follow-up. A stage or step that
	/// matches no branch does nothing.
	/// </summary>
	public void CheckNextTrainingStep()
	{
	
	
		// Each branch reads the stage again and returns after handling its step, so at most one
		// step runs per call.
		if(UserManager.GetInstance().Stage==1&&magicStepIndex==1)
		{
			
			ShowTrainingBannerEx("干得好，继续收集需要的美味糖果来完成这个关卡！", true, 0, 0);
			GameEngine.GetInstance().UnCoverAllCubes();
			
			magicStepIndex = 2;
			
			return;

		}else if(UserManager.GetInstance().Stage==2)
		{
			// Stage 2, step 1: shows an untimed banner at (-40, -140), covers the board except the
			// listed positions, shows a hint and moves to step 2.
			if(magicStepIndex==1)
			{
				ShowTrainingBanner("匹配魔力糖果来引爆它！", false, -40, -140);
				magicStepIndex = 2;
				GameEngine.GetInstance().CoverCubesExceptPos(new int[]{1,2,1,3,1,4,2,3});
				GameHint.GetInstance().Show(new int[]{2,3,1,3});
				return;
			}else if(magicStepIndex==2)
			{
				// Stage 2, step 2 repeats the stage 1 follow-up and sets step 3. No branch handles
				// step 3, so later calls on stage 2 do nothing.
				ShowTrainingBannerEx("干得好，继续收集需要的美味糖果来完成这个关卡！", true, 0, 0);
				GameEngine.GetInstance().UnCoverAllCubes();
				magicStepIndex = 3;
				
				return;
			}
		}else if(UserManager.GetInstance().Stage==3)
		{
			
			
			// These stages set the step before showing the banner. The order makes no difference,
			// because ShowTrainingBannerEx does not read magicStepIndex.
			if(magicStepIndex==1)
			{
				magicStepIndex = 2;
				ShowTrainingBannerEx("干得好，继续收集需要的美味糖果来完成这个关卡！", true, 0, 0);
				
				GameEngine.GetInstance().UnCoverAllCubes();
				return;
			}
		}else if(UserManager.GetInstance().Stage==6)
		{
			if(magicStepIndex==1)
			{
				magicStepIndex = 2;
				ShowTrainingBannerEx("好棒，清除所有饼干并收集需要的美味糖果来完成这个关卡！", true, 0, 0);
				
				GameEngine.GetInstance().UnCoverAllCubes();
				return;
			}
		}else if(UserManager.GetInstance().Stage==14)
		{
			
			if(magicStepIndex==1)
			{
				magicStepIndex = 2;
				ShowTrainingBannerEx("干得好，继续收集需要的美味糖果来完成这个关卡！", true, 0, 0);
				GameEngine.GetInstance().UnCoverAllCubes();
				return;
			}
		}else if(UserManager.GetInstance().Stage==21)
		{
			if(magicStepIndex==1)
			{
				magicStepIndex = 2;
				ShowTrainingBannerEx("干得好，继续收集需要的美味糖果来完成这个关卡！", true, 0, 0);
				
				GameEngine.GetInstance().UnCoverAllCubes();
				
				return;
			}
		}else if(UserManager.GetInstance().Stage==27)
		{
			if(magicStepIndex==1)
			{
				magicStepIndex = 2;
				ShowTrainingBannerEx("干得好，继续收集需要的美味糖果来完成这个关卡！", true, 0, 0);
				
				GameEngine.GetInstance().UnCoverAllCubes();
				return;
			}
		}else if(UserManager.GetInstance().Stage==34)
		{
			if(magicStepIndex==1)
			{
				magicStepIndex = 2;
				ShowTrainingBannerEx("干得好，继续收集需要的美味糖果来完成这个关卡！", true, 0, 0);
				
				GameEngine.GetInstance().UnCoverAllCubes();
				return;
			}
		}else if(UserManager.GetInstance().Stage==48)
		{
			if(magicStepIndex==1)
			{
				magicStepIndex = 2;
				ShowTrainingBannerEx("干得好，继续收集需要的美味糖果来完成这个关卡！", true, 0, 0);
				
				GameEngine.GetInstance().UnCoverAllCubes();
				return;
			}
		}
	}
	
	/// <summary>
	/// Starts the stage-target banner exit, normally from Update's timeout. It refuses when no
	/// banner exists, while the banner is still sliding in, and while an exit is already running.
	/// </summary>
	public void CloseStageTargetBanner() {

		if(_stageTargetBanner == null)
		{
			return;
		}
		
		if(_showingStageTargetBanner)
		{
			return;
		}
		
		if(_bannerClosing)
		{
			return;
		}
		// Set before the tween starts, so a call that arrives before OnCloseBannerComplete2 is
		// ignored.
		_bannerClosing = true;
		
		iTween.MoveTo(_stageTargetBanner, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
			"onComplete", "OnCloseBannerComplete1", "onCompleteTarget", this.gameObject));

	}
	
	/// <summary>
	/// Second exit leg, which raises the banner to y 1400.
	/// </summary>
	void OnCloseBannerComplete1() {
		iTween.MoveTo(_stageTargetBanner, iTween.Hash("position", new Vector3(0, 1136+264, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
			"onComplete", "OnCloseBannerComplete2", "onCompleteTarget", this.gameObject));
	}
	
	/// <summary>
	/// Clears the closing flag and destroys the banner. Then the bottom banner checks its boost
	/// hints and the engine starts its view move, so both happen only after the banner is gone.
	/// </summary>
	void OnCloseBannerComplete2() {
		_bannerClosing = false;
		if(_stageTargetBanner != null) {
			Destroy(_stageTargetBanner);
			_stageTargetBanner = null;
		}
		CloseDialog();
		
		GameBottomBannerView.GetInstance().CheckBoostHint();
		GameEngine.GetInstance().StartupViewWindowMove();
	}

	/// <summary>
	/// Reads the stage's tutorial flag from PlayerPrefs. A missing key reads as 0, so a stage
	/// counts as untrained until SetStageTrained writes 1 for it.
	/// </summary>
	public bool IsStageTrained(int t)
	{
		int res = PlayerPrefs.GetInt(STAGE_TRAINED_RECORD_PREFIX + t.ToString(), 0);
		return res == 1;
	}

	/// <summary>
	/// Writes 1 for the stage and saves at once, so the flag persists even if the app stops right
	/// after the tutorial begins.
	/// </summary>
	public void SetStageTrained(int t)
	{
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + t.ToString(), 1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Writes 0 for a fixed list of stage numbers and saves, so ShowStageTargetBanner plays those
	/// tutorials again. Keys for stages outside the list keep their values.
	/// </summary>
	public void ResetStageTrainFlag()
	{
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + "1", 0);
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + "2", 0);
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + "3", 0);
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + "6", 0);
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + "13", 0);
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + "14", 0);
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + "21", 0);
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + "27", 0);
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + "34", 0);
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + "43", 0);
		PlayerPrefs.SetInt(STAGE_TRAINED_RECORD_PREFIX + "202", 0);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Entry point at the start of a stage. On a tutorial stage that is not yet trained, it shows
	/// the training banner, covers the board except the listed positions, shows a move hint, sets
	/// the step and records the stage as trained, then returns without showing the target banner.
	/// Otherwise it slides in the stage-target banner, which closes itself after its countdown.
	/// </summary>
	public void ShowStageTargetBanner() {
	
		if(UserManager.GetInstance().Stage==1 && !IsStageTrained(1))
		{
			ShowTrainingBanner("交换美味糖果来匹配三消！", false, 41, -100);
			GameEngine.GetInstance().CoverCubesExceptPos(new int[]{2,3,3,3,3,4,3,5});
			GameHint.GetInstance().Show(new int[]{3,3,2,3});
			magicStepIndex = 1;
			// The flag is written as soon as the tutorial begins, so leaving the stage partway
			// through does not replay it.
			SetStageTrained(1);
			return ;
			
		}else if(UserManager.GetInstance().Stage==2 && !IsStageTrained(2))
		{
			ShowTrainingBanner("匹配4个或者4个以上的糖果可以产生一个魔力的糖果！", false, 0, -60);
			magicStepIndex = 1;
			GameEngine.GetInstance().CoverCubesExceptPos(new int[]{2,2,2,3,2,4,2,5,3,3});
			GameHint.GetInstance().Show(new int[]{3,3,2,3});
			SetStageTrained(2);
			return;
		}else if(UserManager.GetInstance().Stage==3 && !IsStageTrained(3))
		{
			magicStepIndex = 1;
			ShowTrainingBanner("组合任意两个魔力的糖果，可以产生超级大的魔法哦，试试看吧！", false, 0, -50);
			GameEngine.GetInstance().CoverCubesExceptPos(new int[]{3,3,3,4});
			GameHint.GetInstance().Show(new int[]{3,3,3,4});
			SetStageTrained(3);
			return;
		}else if(UserManager.GetInstance().Stage==6 && !IsStageTrained(6))
		{
			magicStepIndex = 1;
			ShowTrainingBanner("匹配糖果可以清除背后的饼干。", false, -40, 100);
			GameEngine.GetInstance().CoverCubesExceptPos(new int[]{5,3,5,4,5,5,4,3});
			GameHint.GetInstance().Show(new int[]{4,3,5,3});
			SetStageTrained(6);
			return ;
		}else if(UserManager.GetInstance().Stage==13 && !IsStageTrained(13))
		{
			// Stage 13 uses a timed banner and uncovers the whole board instead of highlighting a
			// move.
			magicStepIndex = 1;
			ShowTrainingBannerEx("匹配糖果来击败这个萌萌哒小Boss吧。", true, 0, 0);
			GameEngine.GetInstance().UnCoverAllCubes();
			SetStageTrained(13);
			return ;
		}else if(UserManager.GetInstance().Stage==14 && !IsStageTrained(14))
		{
			magicStepIndex = 1;
			ShowTrainingBanner("匹配糖果可以清除周围的巧克力饼干障碍！", false, -80, 100);
			GameEngine.GetInstance().CoverCubesExceptPos(new int[]{4,2,5,2,6,2,5,3});
			GameHint.GetInstance().Show(new int[]{5,2,5,3});
			SetStageTrained(14);
			return ;
		}else if(UserManager.GetInstance().Stage==21 && !IsStageTrained(21))
		{	
			magicStepIndex = 1;
			ShowTrainingBanner("匹配糖果可以使它周围的巧克力蛋糕烧制成功哦。", false, -120, -140);
			GameEngine.GetInstance().CoverCubesExceptPos(new int[]{2,1,2,2,2,3,3,3,3,2});
			GameHint.GetInstance().Show(new int[]{3,3,2,3});
			SetStageTrained(21);
			return ;
		}else if(UserManager.GetInstance().Stage==27 && !IsStageTrained(27))
		{
			magicStepIndex = 1;
			ShowTrainingBanner("匹配这个蛋糕可以是它烧制成奶油水果蛋糕哦。", false, 40, -220);
			GameEngine.GetInstance().CoverCubesExceptPos(new int[]{1,3,1,4,1,5,2,5});
			GameHint.GetInstance().Show(new int[]{2,5,1,5});
			SetStageTrained(27);
			return ;
		}else if(UserManager.GetInstance().Stage==34 && !IsStageTrained(34))
		{
			magicStepIndex = 1;
			ShowTrainingBanner("匹配糖果可以解除某些冰封的糖果。", false, -40, 20);
			GameEngine.GetInstance().CoverCubesExceptPos(new int[]{4,2,4,3,4,4,5,3});
			GameHint.GetInstance().Show(new int[]{5,3,4,3});
			SetStageTrained(34);
			return ;
		}else if(UserManager.GetInstance().Stage==43 && !IsStageTrained(43))
		{
			ShowTrainingBannerEx("把钥匙带到最下面一行就可以收集起来啦！", true, 0, 0);
			GameEngine.GetInstance().UnCoverAllCubes();
			SetStageTrained(43);
			return ;
		}else if(UserManager.GetInstance().Stage==48 && !IsStageTrained(48))
		{
			magicStepIndex = 1;
			ShowTrainingBanner("匹配糖果使它旁边的豆荚生长并产生豌豆，豌豆可以收集起来。", false, -40, 20);
			GameEngine.GetInstance().CoverCubesExceptPos(new int[]{4,1,4,2,4,3,4,4,3,3});
			GameHint.GetInstance().Show(new int[]{4,3,3,3});
			SetStageTrained(48);
			return ;
		}
	
	
		// Duplicate guard for the target banner. It is checked only after every tutorial branch
		// has declined.
		if(_stageTargetBanner!=null)
		{
			return;
		}
		Hide();
		_stageTargetBanner = (GameObject) Instantiate(stageTargetBannerPrefab);
		_stageTargetBanner.transform.parent = this.transform;
		_stageTargetBanner.transform.localScale = new Vector3(1, 1, 1);
		_stageTargetBanner.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_1);
		
		StageTargetGatherObj targetObj = (StageTargetGatherObj) _stageTargetBanner.GetComponent(typeof(StageTargetGatherObj));
		// StageMode 13 shows the boss view of StageTargetGatherObj. Any other mode shows the
		// gather view.
		if(StageManager.GetInstance().StageMode==13)
		{
			targetObj.ShowBoss();
		}else
		{
			targetObj.ShowGather();
		}
		UILabel titleLabel2 = (UILabel) _stageTargetBanner.transform.FindChild("Label").GetComponent(typeof(UILabel));
		// Only modes 3 and 13 set the label. Any other mode keeps the prefab's text.
		switch(StageManager.GetInstance().StageMode)
		{
		case 3:
			titleLabel2.text = "收集以下数量的美味糖果来完成当前关卡";
			if(StageManager.GetInstance().StageMoves>0)
			{
				// Adds a second line with the move count when it is positive. For example, with 20
				// moves, 20 is placed between the two fixed text fragments on a new line.
				titleLabel2.text = titleLabel2.text+"\n你有 "+StageManager.GetInstance().StageMoves + " 步";
			}
			break;
		case 13:
			titleLabel2.text = "击败萌萌哒小Boss";
			break;
		}
		
		iTween.MoveTo(_stageTargetBanner, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_1), "time", tweenTime, "islocal", true,
			"onComplete", "OnBannerInComplete1", "onCompleteTarget", this.gameObject));
		// Set after the entry tween starts. OnBannerInComplete2 clears it and arms the countdown,
		// and that countdown is what later closes the banner.
		_showingStageTargetBanner = true;
	}
	
	void OnBannerInComplete1() {
		iTween.MoveTo(_stageTargetBanner, iTween.Hash("position", new Vector3(0, 0, -60), "time", tweenTime, "islocal", true,
			"onComplete", "OnBannerInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	/// <summary>
	/// Arms the timeout and, by clearing the sliding flag, allows CloseStageTargetBanner to run
	/// from now on.
	/// </summary>
	void OnBannerInComplete2() {
		_showBanner = true;
		_bannerIndex = 0;
		_showingStageTargetBanner = false;
	}

	/// <summary>
	/// Every Close method from here to the end of the class follows this pattern: destroy the
	/// window at once with no exit slide, clear the field, then call CloseDialog.
	/// </summary>
	public void CloseSettingWindow() {
		if(_settingWindow != null) {
			Destroy(_settingWindow);
			_settingWindow = null;
		}
		
		CloseDialog();
	}
	
	/// <summary>
	/// Opens the settings window with the standard entry at z -80. Only the -85 windows use a more
	/// negative z.
	/// </summary>
	public void ShowSettingWindow() {
		if(_settingWindow!=null)
		{
			return;
		}
		Hide();
		_settingWindow = (GameObject) Instantiate(settingWindowPrefab);
		_settingWindow.transform.parent = this.transform;
		_settingWindow.transform.localScale = new Vector3(1, 1, 1);
		_settingWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_SETTING_WINDOW);
		iTween.MoveTo(_settingWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_SETTING_WINDOW), "time", tweenTime, "islocal", true,
			"onComplete", "OnSettingWindowInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnSettingWindowInComplete1() {
		Debug.Log ("OnOutComplete1 enter");
		
		iTween.MoveTo(_settingWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_SETTING_WINDOW), "time", tweenTime, "islocal", true,
			"onComplete", "OnSettingWindowInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnSettingWindowInComplete2() {
	}


	public void CloseAboutWindow() {
		if(_aboutWindow != null) {
			Destroy(_aboutWindow);
			_aboutWindow = null;
		}
		
		CloseDialog();
	}
	
	/// <summary>
	/// Opens the about window with the standard entry at its own depth of -62.
	/// </summary>
	public void ShowAboutWindow() {
		if(_aboutWindow!=null)
		{
			return;
		}
		Hide();
		_aboutWindow = (GameObject) Instantiate(aboutWindowPrefab);
		_aboutWindow.transform.parent = this.transform;
		_aboutWindow.transform.localScale = new Vector3(1, 1, 1);
		_aboutWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_ABOUT_WINDOW);
		iTween.MoveTo(_aboutWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_ABOUT_WINDOW), "time", tweenTime, "islocal", true,
			"onComplete", "OnAboutWindowInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnAboutWindowInComplete1() {
		Debug.Log ("OnOutComplete1 enter");
		
		iTween.MoveTo(_aboutWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_ABOUT_WINDOW), "time", tweenTime, "islocal", true,
			"onComplete", "OnAboutWindowInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnAboutWindowInComplete2() {
	}
	
	public void CloseMiikWindow() {

		if(_miikWindow != null) {
			Destroy(_miikWindow);
			_miikWindow = null;
		}
		
		CloseDialog();
	}
	
	/// <summary>
	/// Opens this window with the standard entry at MESSAGE_WINDOW_Z_ORDER, which is -60.
	/// </summary>
	public void ShowMiikWindow() {
		if(_miikWindow!=null)
		{
			return;
		}
		Hide();
		_miikWindow = (GameObject) Instantiate(miikWindowPrefab);
		_miikWindow.transform.parent = this.transform;
		_miikWindow.transform.localScale = new Vector3(1, 1, 1);
		_miikWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER);
		iTween.MoveTo(_miikWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER), "time", tweenTime, "islocal", true,
			"onComplete", "OnMiikWindowInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnMiikWindowInComplete1() {
		Debug.Log ("OnOutComplete1 enter");
		
		iTween.MoveTo(_miikWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER), "time", tweenTime, "islocal", true,
			"onComplete", "OnMiikWindowInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnMiikWindowInComplete2() {
	}

	public void CloseDailySpinWindow() {

		if(_dailySpinWindow != null) {
			Destroy(_dailySpinWindow);
			_dailySpinWindow = null;
		}
		
		CloseDialog();
	}
	
	/// <summary>
	/// Opens the daily spin window with the standard entry at z -60. A call while it is open is
	/// ignored.
	/// </summary>
	public void ShowDailySpinWindow() {

		if(_dailySpinWindow!=null)
		{
			return;
		}
		Hide();
		_dailySpinWindow = (GameObject) Instantiate(dailySpinWindowPrefab);
		_dailySpinWindow.transform.parent = this.transform;
		_dailySpinWindow.transform.localScale = new Vector3(1, 1, 1);
		_dailySpinWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER);
		iTween.MoveTo(_dailySpinWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER), "time", tweenTime, "islocal", true,
			"onComplete", "OnDailySpinWindowInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnDailySpinWindowInComplete1() {
		iTween.MoveTo(_dailySpinWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER), "time", tweenTime, "islocal", true,
			"onComplete", "OnDailySpinWindowInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnDailySpinWindowInComplete2() {
	}


	public void CloseLimitOfferWindow() {
		
		if(_LimitOfferWindow != null) {
			Destroy(_LimitOfferWindow);
			_LimitOfferWindow = null;
		}
		
		CloseDialog();
	}
	
	/// <summary>
	/// Opens the limited-time offer window, but only while LimitTimeProductManager reports the
	/// offer as enabled.
	/// </summary>
	public void ShowLimitOfferWindow() {
	
		if(!LimitTimeProductManager.GetInstance().IsOfferEnable())
		{
			return;
		}
		
		if(_LimitOfferWindow!=null)
		{
			return;
		}
		Hide();
		// Marks the offer as notified before the window is built, so the flag stays set even if
		// the window is closed straight away.
		LimitTimeProductManager.GetInstance().OfferNotifyed = true;
		
		_LimitOfferWindow = (GameObject) Instantiate(limitOfferWindowPrefab);
		_LimitOfferWindow.transform.parent = this.transform;
		_LimitOfferWindow.transform.localScale = new Vector3(1, 1, 1);
		_LimitOfferWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER);
		iTween.MoveTo(_LimitOfferWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER), "time", tweenTime, "islocal", true,
			"onComplete", "OnLimitOfferWindowInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnLimitOfferWindowInComplete1() {
		Debug.Log ("OnOutComplete1 enter");
		
		iTween.MoveTo(_LimitOfferWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER), "time", tweenTime, "islocal", true,
			"onComplete", "OnLimitOfferWindowInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnLimitOfferWindowInComplete2() {
	}

	/**************************************************************************
	    FriendAppWindow
	*****************************************************************************/

	public void ConfirmFriendAppRequest()
	{
		// Acts on the request kind that is pending. For a life request it gives a life to the
		// stored friendId, and the other kinds do nothing. It does not close the window.
		switch(friendAppRequestType)
		{
		case FRIEND_APP_REQUEST_TYPE_NONE:
			break;
		case FRIEND_APP_REQUEST_TYPE_LIFE:
			FacebookLeaderboardPannel.GetInstance().GiveFriendLife(friendId);
			break;
		case FRIEND_APP_REQUEST_TYPE_LIFE_CONFIRM:
			break;
		}
	}
	
	public void CloseFriendAppRequest() {
		if(_friendAppRequestWindow != null) {
			Destroy(_friendAppRequestWindow);
			_friendAppRequestWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Opens the friend request window for friend fid with a name, a message and a profile picture.
	/// A null name is looked up by fid, and a null message reuses the last message stored.
	/// </summary>
	public void ShowFriendAppRequest(string fid, string friendName, string message, int requestType)
	{
		if(_friendAppRequestWindow!=null)
		{
			return;
		}
		Hide();

		if(message!=null)
		{
			appRequestMessage = message;
		}
			
		
		friendId = fid;
		Debug.Log ("ShowFriendAppRequest  request type="+requestType);
		if(friendName==null)
		{
			friendName = FacebookLeaderboardPannel.GetInstance().GetFriendNameByFacebookId(fid);
		}
		
		_friendAppRequestWindow = (GameObject) Instantiate(friendAppRequestWindowPrefab);
		_friendAppRequestWindow.transform.parent = this.transform;
		_friendAppRequestWindow.transform.localScale = new Vector3(1, 1, 1);
		_friendAppRequestWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER);
		

		UILabel friendName_Label = (UILabel) _friendAppRequestWindow.transform.FindChild("FriendName-Label").GetComponent(typeof(UILabel));
		UILabel messageLabel = (UILabel) _friendAppRequestWindow.transform.FindChild("Message-Label").GetComponent(typeof(UILabel));
		UITexture _fPic = (UITexture) _friendAppRequestWindow.transform.FindChild("FriendProfile-Texture").GetComponent(typeof(UITexture));

		friendName_Label.text = friendName;
		messageLabel.text = appRequestMessage;

		Texture2D friendProfile = UserProfileImageManager.GetInstance().GetProfile(fid);
		// A Texture2D tests true only when it exists, so a missing profile falls back to the
		// default player material. A picture that is found gets a new material with an unlit
		// transparent shader on each call.
		if(friendProfile)
		{
			_fPic.material = new Material(Shader.Find("Unlit/Transparent Colored"));
			_fPic.material.mainTexture = friendProfile;
		}else
		{
			_fPic.material = FacebookPlayer.GetInstance()._playerMDefault;
		}

		// The value 4 equals MESSAGE_WINDOW_PRUCHASE_CORNS, so Type reports that value while this
		// window is the latest one.
		_type = 4;
		// Stored last, so ConfirmFriendAppRequest sees the kind of the window that is now showing.
		friendAppRequestType = requestType;
		
		iTween.MoveTo(_friendAppRequestWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER), "time", tweenTime, "islocal", true,
			"onComplete", "OnFriendAppRequestInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnFriendAppRequestInComplete1() {
		Debug.Log ("OnOutComplete1 enter");
		
		iTween.MoveTo(_friendAppRequestWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER), "time", tweenTime, "islocal", true,
			"onComplete", "OnFriendAppRequestInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnFriendAppRequestInComplete2() {
	}
	/**************************************************************************
	    FriendAppWindow
	*****************************************************************************/

	/*****************************************************
	  StageFailed Window
	******************************************************/
	public void StageFailedClose()
	{
		// Destroys the stage-failed window and calls CloseDialog. After this, StageFailed and
		// ShowOutMovesWindow can open a window again.
		if(_stageFailedWindow!= null)
		{
			Destroy(_stageFailedWindow);
			_stageFailedWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Shows the stage-failed window unless it or the out-of-moves window is already open. Without
	/// userExit it also returns while moves remain, so only a stage at zero or fewer moves, or an
	/// explicit exit, shows it.
	/// </summary>
	public void StageFailed(bool userExit = false)
	{
		if(_stageFailedWindow!=null)
		{
			return;
		}
		if(_outMovesWindow!=null)
		{
			return;
		}

		if(!userExit)
		{
			if(StageManager.GetInstance().StageMoves>0)
			{
				return;
			}
		}
		
		
		Hide();
		
		_stageFailedWindow = (GameObject) Instantiate(stageFailedWindowPrefab);
		_stageFailedWindow.transform.parent = this.transform;
		_stageFailedWindow.transform.localScale = new Vector3(1, 1, 1);
		_stageFailedWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_7);
		
		_type = MESSAGE_WINDOW_PRUCHASE_CORNS;
		

		iTween.MoveTo(_stageFailedWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_7), "time", tweenTime, "islocal", true,
			"onComplete", "OnStageFailedInComplete", "onCompleteTarget", this.gameObject));
	}

	void OnStageFailedInComplete() {
		iTween.MoveTo(_stageFailedWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_7), "time", tweenTime, "islocal", true,
			"onComplete", "OnStageFailedOutComplete", "onCompleteTarget", this.gameObject));
	}
	
	/// <summary>
	/// Runs once the window has settled. It tells LifeManager about the failure. On the first
	/// failure, if that tutorial has not been shown yet, it shows a timed training banner and
	/// records it so the banner appears only once.
	/// </summary>
	void OnStageFailedOutComplete() {
		LifeManager.GetInstance().NotifyStageFailed();
		if(LifeManager.GetInstance().IsFirstFailling() && !LifeManager.GetInstance().IsFirstFailedTrained())
		{
			ShowTrainingBannerEx("你失败了，不过别担心，第一个小时内是不会消耗生命的，放心玩吧！",true,0,0);
			LifeManager.GetInstance().SetFirstFailedTrained();
		}
	}

	public void ClosePurchaseBooster() {
		if(_purchaseBoosterWindow != null) {
			Destroy(_purchaseBoosterWindow);
			_purchaseBoosterWindow = null;
		}
		CloseDialog();
	}

	/// <summary>
	/// Boost index of the latest purchase booster window. It is 1 before any window has opened.
	/// </summary>
	public int PurchaseBoosterIndex
	{
		get{
			return purchaseBoosterIndex;
		
		}
	}
	
	/// <summary>
	/// Opens the purchase booster window for boosts 1 to 5 with an icon, a description and a "Buy
	/// For" price label. For example, index 4 shows props3 and "Buy For 180". Other indices keep
	/// the prefab's content but still store the index.
	/// </summary>
	public void ShowPurchaseBooster(int boostIndex) {
		if(_purchaseBoosterWindow!=null)
		{
			return;
		}
		Hide();
		_purchaseBoosterWindow = (GameObject) Instantiate(purchaseBoosterWindowPrefab);
		_purchaseBoosterWindow.transform.parent = this.transform;
		_purchaseBoosterWindow.transform.localScale = new Vector3(1, 1, 1);
		_purchaseBoosterWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_PURCHASE_BOOSTER);
		purchaseBoosterIndex = boostIndex;
		
		UISprite boostIcon = (UISprite) _purchaseBoosterWindow.transform.FindChild("boostIcon").GetComponent(typeof(UISprite));
		UILabel descLabel = (UILabel) _purchaseBoosterWindow.transform.FindChild("descLabel").GetComponent(typeof(UILabel));
		UILabel ButtonTextLabel = (UILabel) _purchaseBoosterWindow.transform.FindChild("ButtonTextLabel").GetComponent(typeof(UILabel));
		
		switch(boostIndex)
		{
		case 1:
			boostIcon.spriteName = "props1";
			descLabel.text = "Harvest a single fruit.";
			ButtonTextLabel.text = "Buy For "+150;
			break;
		case 2:
			boostIcon.spriteName = "props22";
			descLabel.text = "Add three random power spirit.";
			ButtonTextLabel.text = "Buy For "+210;
			break;
		case 3:
			boostIcon.spriteName = "props2";
			descLabel.text = "Harvest a whole row of fruits.";
			ButtonTextLabel.text = "Buy For "+270;
			break;
		case 4:
			boostIcon.spriteName = "props3";
			descLabel.text = "Increase all fruits' output by one.";
			ButtonTextLabel.text = "Buy For "+180;
			break;
		case 5:
			boostIcon.spriteName = "props4";
			descLabel.text = "Harvest all fruits with a same kind.";
			ButtonTextLabel.text = "Buy For "+360;
			break;
		}
		
		
		_type = MESSAGE_WINDOW_PRUCHASE_CORNS;
		iTween.MoveTo(_purchaseBoosterWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_PURCHASE_BOOSTER), "time", tweenTime, "islocal", true,
			"onComplete", "OnurchaseBoosterInComplete", "onCompleteTarget", this.gameObject));
	}
	void OnurchaseBoosterInComplete() {
		Debug.Log ("OnOutComplete1 enter");

		iTween.MoveTo(_purchaseBoosterWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_PURCHASE_BOOSTER), "time", tweenTime, "islocal", true,
			"onComplete", "OnurchaseBoosterOutComplete", "onCompleteTarget", this.gameObject));
	}
	void OnurchaseBoosterOutComplete() {
	}


	
	/// <summary>
	/// Also called by PurchaseDiamonds and PurchaseCoins, so opening either of those removes the
	/// life window. Its CloseDialog call runs as part of that.
	/// </summary>
	public void PurchaseLifeClose() {
		if(_lifePurchaseWindow != null) {
			Destroy(_lifePurchaseWindow);
			_lifePurchaseWindow = null;
		}
		CloseDialog();
}

	/// <summary>
	/// Opens the life purchase window at z -70. A call while it is open is ignored.
	/// </summary>
	public void PurchaseLife() {
		if(_lifePurchaseWindow!=null)
		{
			return;
		}
		Hide();
		_lifePurchaseWindow = (GameObject) Instantiate(lifePurchaseWindowPrefab);
		_lifePurchaseWindow.transform.parent = this.transform;
		_lifePurchaseWindow.transform.localScale = new Vector3(1, 1, 1);
		_lifePurchaseWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_PURCHASE_LIFE);

		_type = MESSAGE_WINDOW_PRUCHASE_CORNS;
		iTween.MoveTo(_lifePurchaseWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_PURCHASE_LIFE), "time", tweenTime, "islocal", true,
			"onComplete", "OnPurchaseLifeInComplete", "onCompleteTarget", this.gameObject));

	}
	void OnPurchaseLifeInComplete() {
		Debug.Log ("OnOutComplete1 enter");
		iTween.MoveTo(_lifePurchaseWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_PURCHASE_LIFE), "time", tweenTime, "islocal", true,
			"onComplete", "OnPurchaseLifeOutComplete2", "onCompleteTarget", this.gameObject));
	}
	void OnPurchaseLifeOutComplete2() {
	}


	
	public void PurchaseDiamondsClose() {
		if(_diamondPurchaseWindow != null) {
			Destroy(_diamondPurchaseWindow);
			_diamondPurchaseWindow = null;
		}
		CloseDialog();
	}
	
	public void PurchaseDiamonds() {
		if(_diamondPurchaseWindow!=null)
		{
			return;
		}
		Hide();
		// Closes the life window before this one is built, so the diamond and life windows are not
		// shown together.
		PurchaseLifeClose();
		_diamondPurchaseWindow = (GameObject) Instantiate(purchaseDiamondsWindowPrefab);
		_diamondPurchaseWindow.transform.parent = this.transform;
		_diamondPurchaseWindow.transform.localScale = new Vector3(1, 1, 1);
		_diamondPurchaseWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_PURCHASE_DIAMONDS);
		_type = MESSAGE_WINDOW_PRUCHASE_CORNS;
		iTween.MoveTo(_diamondPurchaseWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_PURCHASE_DIAMONDS), "time", tweenTime, "islocal", true,
			"onComplete", "OnPurchaseDiamondsInComplete", "onCompleteTarget", this.gameObject));
	}
	void OnPurchaseDiamondsInComplete() {
		iTween.MoveTo(_diamondPurchaseWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_PURCHASE_DIAMONDS), "time", tweenTime, "islocal", true,
			"onComplete", "OnPurchaseDiamondsOutComplete2", "onCompleteTarget", this.gameObject));
	}
	void OnPurchaseDiamondsOutComplete2() {
	}


	public void PurchaseCoinsClose() {
		if(_coinsPurchaseWindow != null) {
			Destroy(_coinsPurchaseWindow);
			_coinsPurchaseWindow = null;
		}
		CloseDialog();
	}
	
	public void PurchaseCoins() {
		if(_coinsPurchaseWindow!=null)
		{
			return;
		}
		Hide();
		PurchaseLifeClose();
		_coinsPurchaseWindow = (GameObject) Instantiate(purchaseCoinsWindowPrefab);
		_coinsPurchaseWindow.transform.parent = this.transform;
		_coinsPurchaseWindow.transform.localScale = new Vector3(1, 1, 1);
		// The coins window uses the life window's depth constant for its start position and both
		// tween legs.
		_coinsPurchaseWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_PURCHASE_LIFE);
		_type = MESSAGE_WINDOW_PRUCHASE_CORNS;
		iTween.MoveTo(_coinsPurchaseWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_PURCHASE_LIFE), "time", tweenTime, "islocal", true,
			"onComplete", "OnPurchaseCoinsInComplete", "onCompleteTarget", this.gameObject));
		
		
	}
	void OnPurchaseCoinsInComplete() {
		iTween.MoveTo(_coinsPurchaseWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_PURCHASE_LIFE), "time", tweenTime, "islocal", true,
			"onComplete", "OnPurchaseCoinsOutComplete2", "onCompleteTarget", this.gameObject));
	}
	void OnPurchaseCoinsOutComplete2() {
	}

	public void CloseEmailWindow() {
		if(_emailWindow != null) {
			Destroy(_emailWindow);
			_emailWindow = null;
		}
		
		CloseDialog();
	}
	
	/// <summary>
	/// Opens the email window with the standard entry at z -56.
	/// </summary>
	public void ShowEmailWindow() {
		if(_emailWindow!=null)
		{
			return;
		}
		Hide();
		_emailWindow = (GameObject) Instantiate(emailWindowPrefab);
		_emailWindow.transform.parent = this.transform;
		_emailWindow.transform.localScale = new Vector3(1, 1, 1);
		_emailWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_EMAIL);
		iTween.MoveTo(_emailWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_EMAIL), "time", tweenTime, "islocal", true,
			"onComplete", "OnEmailWindowInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnEmailWindowInComplete1() {
		iTween.MoveTo(_emailWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_EMAIL), "time", tweenTime, "islocal", true,
			"onComplete", "OnEmailWindowInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnEmailWindowInComplete2() {
	}
	
	/***********************************************************************
	  FirstPurchaseSplashWindow
	*************************************************************************/
	public void CloseFirstPurchaseSplashWindow() {
		
		if(_firstPurchaseFlashWindow != null) {
			Destroy(_firstPurchaseFlashWindow);
			_firstPurchaseFlashWindow = null;
		}
		
		CloseDialog();
	}

	/// <summary>
	/// Opens the first-purchase flash window with the standard entry at z -73.
	/// </summary>
	public void ShowFirstPurchaseSplashWindow() {
		
		if(_firstPurchaseFlashWindow!=null)
		{
			return;
		}
		Hide();
		
		_firstPurchaseFlashWindow = (GameObject) Instantiate(firstPurchaseFlashWindowPrefab);
		_firstPurchaseFlashWindow.transform.parent = this.transform;
		_firstPurchaseFlashWindow.transform.localScale = new Vector3(1, 1, 1);
		_firstPurchaseFlashWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_FIRST_PURCHASE_SLASH);
		
		
		iTween.MoveTo(_firstPurchaseFlashWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_FIRST_PURCHASE_SLASH), "time", tweenTime, "islocal", true,
			"onComplete", "OnFirstPurchaseSplashWindowInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnFirstPurchaseSplashWindowInComplete1() {
		
		iTween.MoveTo(_firstPurchaseFlashWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_FIRST_PURCHASE_SLASH), "time", tweenTime, "islocal", true,
			"onComplete", "OnFirstPurchaseSplashWindowInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnFirstPurchaseSplashWindowInComplete2() {
	}
	
	/***********************************************************************
	  CloseChristmasPurchaseSplashWindow
	*************************************************************************/
	public void CloseChristmasPurchaseSplashWindow() {
		
		if(_christmasPurchaseFlashWindow != null) {
			Destroy(_christmasPurchaseFlashWindow);
			_christmasPurchaseFlashWindow = null;
		}
		
		CloseDialog();
	}
	
	/// <summary>
	/// Shows the Christmas purchase flash with amt prefixed by "+". For example, 500 is shown as
	/// "+500".
	/// </summary>
	public void ShowChristmasPurchaseSplashWindow(int amt) {
		
		if(_christmasPurchaseFlashWindow!=null)
		{
			return;
		}
		Hide();
		
		_christmasPurchaseFlashWindow = (GameObject) Instantiate(christmasPurchaseFlashWindowPrefab);
		_christmasPurchaseFlashWindow.transform.parent = this.transform;
		_christmasPurchaseFlashWindow.transform.localScale = new Vector3(1, 1, 1);
		_christmasPurchaseFlashWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_PURCHASE_SLASH);
		

		UILabel amtLabel = (UILabel)_christmasPurchaseFlashWindow.transform.FindChild("AmtLabel").GetComponent(typeof(UILabel));
		amtLabel.text = "+"+amt.ToString();

		iTween.MoveTo(_christmasPurchaseFlashWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_PURCHASE_SLASH), "time", tweenTime, "islocal", true,
			"onComplete", "OnChristmasPurchaseSplashWindowInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnChristmasPurchaseSplashWindowInComplete1() {
		
		iTween.MoveTo(_christmasPurchaseFlashWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_PURCHASE_SLASH), "time", tweenTime, "islocal", true,
			"onComplete", "OnChristmasPurchaseSplashWindowInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnChristmasPurchaseSplashWindowInComplete2() {
	}
	/***********************************************************************
	  BonusFlashWindow
	*************************************************************************/
	public void CloseBonusFlashWindow() {
		
		if(_bonusFlashWindow != null) {
			Destroy(_bonusFlashWindow);
			_bonusFlashWindow = null;
		}
		
		CloseDialog();
	}
	
	/// <summary>
	/// Shows a bonus flash with an icon and scale for each bonus type and the amount as "+ N". With
	/// spinBonus the title becomes "Spin Bonus"; otherwise the prefab's title stays. Example:
	/// BONUS_TYPE_LIFE with 3 shows PopWindowLifeHeart scaled 144 by 154 and "+ 3".
	/// </summary>
	public void ShowBonusFlashWindow(int bonusType, int bonusAmount, bool spinBonus = false) {
		
		if(_bonusFlashWindow!=null)
		{
			return;
		}
		Hide();
		
		_bonusFlashWindow = (GameObject) Instantiate(bonusFlashWindowPrefab);
		_bonusFlashWindow.transform.parent = this.transform;
		_bonusFlashWindow.transform.localScale = new Vector3(1, 1, 1);
		_bonusFlashWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_BONUS_FLASH);
		
		UISprite bonusIcon = (UISprite)_bonusFlashWindow.transform.FindChild("bonusIcon").GetComponent(typeof(UISprite));
		UILabel bonusAmountLabel = (UILabel)_bonusFlashWindow.transform.FindChild("bonusAmount").GetComponent(typeof(UILabel));
		UILabel TitleLabel = (UILabel)_bonusFlashWindow.transform.FindChild("TitleLabel").GetComponent(typeof(UILabel));
		if(spinBonus)
		{
			TitleLabel.text = "Spin Bonus";
		}
		switch(bonusType)
		{
		case BONUS_TYPE_COINS:
			bonusIcon.spriteName = "PopWindowCoins";
			bonusIcon.transform.localScale = new Vector3(130,108,1);
			break;
		case BONUS_TYPE_DIAMOND:
			bonusIcon.spriteName = "PopWindowCash";
			bonusIcon.transform.localScale = new Vector3(133,113,1);
			break;
		case BONUS_TYPE_PROP1:
			bonusIcon.spriteName = "PropItem1";
			bonusIcon.transform.localScale = new Vector3(150,150,1);
			break;
		case BONUS_TYPE_PROP2:
			bonusIcon.spriteName = "PropItem2";
			bonusIcon.transform.localScale = new Vector3(150,150,1);
			break;
		case BONUS_TYPE_PROP3:
			bonusIcon.spriteName = "PropItem3";
			bonusIcon.transform.localScale = new Vector3(150,150,1);
			break;
		case BONUS_TYPE_PROP4:
			bonusIcon.spriteName = "PropItem4";
			bonusIcon.transform.localScale = new Vector3(150,150,1);
			break;
		case BONUS_TYPE_LIFE:
			bonusIcon.spriteName = "PopWindowLifeHeart";
			bonusIcon.transform.localScale = new Vector3(144,154,1);
			break;
		}
		
		bonusAmountLabel.text = "+ "+bonusAmount.ToString();
		
		iTween.MoveTo(_bonusFlashWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_BONUS_FLASH), "time", tweenTime, "islocal", true,
			"onComplete", "OnBonusFlashWindowInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnBonusFlashWindowInComplete1() {
		
		iTween.MoveTo(_bonusFlashWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_BONUS_FLASH), "time", tweenTime, "islocal", true,
			"onComplete", "OnBonusFlashWindowInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnBonusFlashWindowInComplete2() {
	}
	
	/***********************************************************************
	  DailyBonusWindow
	*************************************************************************/
	public void CloseDailyBonusWindow() {
		
		if(_dailyBonusWindow != null) {
			Destroy(_dailyBonusWindow);
			_dailyBonusWindow = null;
		}
		
		CloseDialog();
	}
	
	/// <summary>
	/// Opens the daily bonus window. When the next unchecked item index is above 9, the panel's
	/// content is shifted by 275 before the window slides in.
	/// </summary>
	public void ShowDailyBonusWindow() {
		
		if(_dailyBonusWindow!=null)
		{
			return;
		}
		Hide();

		_dailyBonusWindow = (GameObject) Instantiate(dailyBonusWindowPrefab);
		_dailyBonusWindow.transform.parent = this.transform;
		_dailyBonusWindow.transform.localScale = new Vector3(1, 1, 1);
		_dailyBonusWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_DAILY_BONUS);

		int index = DailyBonusManager.GetInstance().GetNextUnCheckedItem();
		if(index>9)
		{
			UIPanel bonusPanel = (UIPanel)_dailyBonusWindow.transform.FindChild("bonusPanel").GetComponent(typeof(UIPanel));
			// Moving the panel up 275 while moving its clip centre down 275 keeps the visible area
			// in the same place, so the content shows as if scrolled by 275.
			bonusPanel.transform.localPosition = new Vector3(bonusPanel.transform.localPosition.x, bonusPanel.transform.localPosition.y+275, bonusPanel.transform.localPosition.z);
			bonusPanel.clipRange = new Vector4(bonusPanel.clipRange.x, bonusPanel.clipRange.y-275, bonusPanel.clipRange.z, bonusPanel.clipRange.w);
		}
		iTween.MoveTo(_dailyBonusWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_DAILY_BONUS), "time", tweenTime, "islocal", true,
			"onComplete", "OnDailyBonusWindowInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnDailyBonusWindowInComplete1() {
		iTween.MoveTo(_dailyBonusWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_DAILY_BONUS), "time", tweenTime, "islocal", true,
			"onComplete", "OnDailyBonusWindowInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnDailyBonusWindowInComplete2() {
	}

	/***************************************
	OutMovesWindow
	***************************************/
	public bool IsOutMovesWindowShow ()
	{
		// True while the out-of-moves window exists. StageFailed refuses to open during that time.
		return _outMovesWindow != null;
	}

	public void CloseOutMovesWindow() {
		if(_outMovesWindow != null) {
			Destroy(_outMovesWindow);
			_outMovesWindow = null;
		}
		
		CloseDialog();
	}
	
	/// <summary>
	/// Refuses while either this window or the stage-failed window is open, so the two are never
	/// shown together.
	/// </summary>
	public void ShowOutMovesWindow() {
		
		if(_outMovesWindow!=null)
		{
			return;
		}
		
		if(_stageFailedWindow!=null)
		{
			return;
		}
		Hide();
		_outMovesWindow = (GameObject) Instantiate(OutMovesWindowPrefab);
		_outMovesWindow.transform.parent = this.transform;
		_outMovesWindow.transform.localScale = new Vector3(1, 1, 1);
		_outMovesWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_OUT_MOVES);
		
		
		iTween.MoveTo(_outMovesWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_OUT_MOVES), "time", tweenTime, "islocal", true,
			"onComplete", "OnOutMovesWindowInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnOutMovesWindowInComplete1() {
		iTween.MoveTo(_outMovesWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_OUT_MOVES), "time", tweenTime, "islocal", true,
			"onComplete", "OnOutMovesWindowInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnOutMovesWindowInComplete2() {
	}
	/***************************************
	TouchToUseWindow
	***************************************/

	public void CloseTouchToUseWindow() {
		if(_touchToUseWindow != null) {
			Destroy(_touchToUseWindow);
			_touchToUseWindow = null;
		}
		
		CloseDialog();
	}
	
	/// <summary>
	/// Opens the touch-to-use window with the standard entry at z -54.
	/// </summary>
	public void ShowTouchToUseWindow() {
		
		if(_touchToUseWindow!=null)
		{
			return;
		}
		Hide();
		
		
		_touchToUseWindow = (GameObject) Instantiate(touchToUseWindowPrefab);
		_touchToUseWindow.transform.parent = this.transform;
		_touchToUseWindow.transform.localScale = new Vector3(1, 1, 1);
		_touchToUseWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_TOUCH_TO_USE);
		
		
		iTween.MoveTo(_touchToUseWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_TOUCH_TO_USE), "time", tweenTime, "islocal", true,
			"onComplete", "OnTouchToUseWindowInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnTouchToUseWindowInComplete1() {
		iTween.MoveTo(_touchToUseWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_TOUCH_TO_USE), "time", tweenTime, "islocal", true,
			"onComplete", "OnTouchToUseWindowInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnTouchToUseWindowInComplete2() {
	}


	/***************************************
	BossSelectorWindow
	***************************************/

	public void CloseBossSelectorWindow() {
		if(_bossStageSelectorWindow != null) {
			Destroy(_bossStageSelectorWindow);
			_bossStageSelectorWindow = null;
		}
		
		CloseDialog();
	}
	
	/// <summary>
	/// Opens the boss stage selector with the standard entry at z -55.
	/// </summary>
	public void ShowBossSelectorWindow() {
		
		if(_bossStageSelectorWindow!=null)
		{
			return;
		}
		Hide();
		
		
		_bossStageSelectorWindow = (GameObject) Instantiate(bossStageSelectorWindowPrefab);
		_bossStageSelectorWindow.transform.parent = this.transform;
		_bossStageSelectorWindow.transform.localScale = new Vector3(1, 1, 1);
		_bossStageSelectorWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_BOSS_SELECTOR);
		
		
		iTween.MoveTo(_bossStageSelectorWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_BOSS_SELECTOR), "time", tweenTime, "islocal", true,
			"onComplete", "OnBossSelectorWindowInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnBossSelectorWindowInComplete1() {
		iTween.MoveTo(_bossStageSelectorWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_BOSS_SELECTOR), "time", tweenTime, "islocal", true,
			"onComplete", "OnBossSelectorWindowInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnBossSelectorWindowInComplete2() {
	}

	/***************************************
	BoostUserUnlockMessageWindow
	***************************************/

	public void CloseBoostUnlockWindow() {
		if(_boostUnlockMessageWindow != null) {
			Destroy(_boostUnlockMessageWindow);
			_boostUnlockMessageWindow = null;
		}
		
		CloseDialog();
	}
	
	/// <summary>
	/// Shows an unlock message with the icon PropItem followed by bIndex. For example, 2 gives
	/// PropItem2.
	/// </summary>
	public void ShowBoostUnlockWindow(int bIndex, string message) {
		
		if(_boostUnlockMessageWindow!=null)
		{
			return;
		}
		Hide();
		
		
		_boostUnlockMessageWindow = (GameObject) Instantiate(boostUnlockMessagePrefab);
		_boostUnlockMessageWindow.transform.parent = this.transform;
		_boostUnlockMessageWindow.transform.localScale = new Vector3(1, 1, 1);
		_boostUnlockMessageWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_BOOST_UNLOCK);
		
		UILabel titleLabel3 = (UILabel) _boostUnlockMessageWindow.transform.FindChild("Message-Label").GetComponent(typeof(UILabel));
		titleLabel3.text = message;

		UISprite propIcon = (UISprite) _boostUnlockMessageWindow.transform.FindChild("propIcon").GetComponent(typeof(UISprite));
		propIcon.spriteName = "PropItem"+bIndex;
		
		iTween.MoveTo(_boostUnlockMessageWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_BOOST_UNLOCK), "time", tweenTime, "islocal", true,
			"onComplete", "OnBoostUnlockWindowInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnBoostUnlockWindowInComplete1() {
		iTween.MoveTo(_boostUnlockMessageWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_BOOST_UNLOCK), "time", tweenTime, "islocal", true,
			"onComplete", "OnBoostUnlockWindowInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnBoostUnlockWindowInComplete2() {
	}

	/***************************************
	BoostTrainingWindow
	***************************************/
	public bool IsBoostTrainingWindowShow()
	{
		// True while the boost training bubble exists. It has no slide, so it counts as shown as
		// soon as ShowBoostTrainingWindow returns.
		return _boostTrainingWindow != null;
	}
	
	public void CloseBoostTrainingWindow() {
		if(_boostTrainingWindow != null) {
			Destroy(_boostTrainingWindow);
			_boostTrainingWindow = null;
		}
		
		CloseDialog();
	}
	
	/// <summary>
	/// Places a boost tutorial bubble at (fx, fy) with no tween. fy is first corrected by the ad
	/// offset and by the UI root's magic height.
	/// </summary>
	public void ShowBoostTrainingWindow(string message, int fx, int fy) {
		
		if(_boostTrainingWindow!=null)
		{
			return;
		}
		Hide();
		
		// Example: fy 100 with a magic height of 30 gives 100 + 42 - 30 = 112 when an ad displays
		// and 100 - 30 = 70 when none does.
		if(AdBannerManager.WillDisplayAD())
		{
			fy = fy+42-MyUIRoot.GetInstance().GetMagicHeight();
		}else
		{
			fy = fy-MyUIRoot.GetInstance().GetMagicHeight();
		}

		
		_boostTrainingWindow = (GameObject) Instantiate(boostTrainingPrefab);
		_boostTrainingWindow.transform.parent = this.transform;
		_boostTrainingWindow.transform.localScale = new Vector3(1, 1, 1);
		_boostTrainingWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_BOOST_TRAINING);
		
		GameObject cObjs = _boostTrainingWindow.transform.FindChild("cObjs").gameObject;
		UILabel titleLabel3 = (UILabel) cObjs.transform.FindChild("message").GetComponent(typeof(UILabel));
		titleLabel3.text = message;
		_boostTrainingWindow.transform.localPosition = new Vector3(fx, fy, MESSAGE_WINDOW_Z_ORDER_BOOST_TRAINING);
		// cObjs is a direct child of the window, so its parent's x is fx. Setting its x to -fx -
		// 80 keeps the content at x -80 in this object's space wherever the bubble is placed. For
		// example, fx 120 gives a child x of -200.
		cObjs.transform.localPosition = new Vector3(-(cObjs.transform.parent.localPosition.x)-80, cObjs.transform.localPosition.y, cObjs.transform.localPosition.z);
	}

	/***********CloseFirstPurchaseWindow*************/
	public void CloseFirstPurchaseWindow() {
		
		if(_firstPurchaseWindow != null) {
			Destroy(_firstPurchaseWindow);
			_firstPurchaseWindow = null;
		}
		
		CloseDialog();
	}
	
	public void ShowFirstPurchaseWindow() {
		
		if(_firstPurchaseWindow!=null)
		{
			return;
		}
		Hide();
		_firstPurchaseWindow = (GameObject) Instantiate(firstPurchaseWindowPrefab);
		_firstPurchaseWindow.transform.parent = this.transform;
		_firstPurchaseWindow.transform.localScale = new Vector3(1, 1, 1);
		_firstPurchaseWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_FIRSTPURCHASE);
		iTween.MoveTo(_firstPurchaseWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_FIRSTPURCHASE), "time", tweenTime, "islocal", true,
			"onComplete", "OnFirstPurchaseWindowInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnFirstPurchaseWindowInComplete1() {
		iTween.MoveTo(_firstPurchaseWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_FIRSTPURCHASE), "time", tweenTime, "islocal", true,
			"onComplete", "OnFirstPurchaseWindowInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnFirstPurchaseWindowInComplete2() {
	}


	
	/***********CloseBuyBoosterWindow*************/
	public void CloseBuyBoosterWindow() {
		
		if(_buyBoosterWindow != null) {
			Destroy(_buyBoosterWindow);
			_buyBoosterWindow = null;
		}
		
		CloseDialog();
	}
	
	public void ShowBuyBoosterWindow(int bIndex) {
		
		if(_buyBoosterWindow!=null)
		{
			return;
		}
		Hide();
		_buyBoosterWindow = (GameObject) Instantiate(buyBoosterWindowPrefab);
		_buyBoosterWindow.transform.parent = this.transform;
		_buyBoosterWindow.transform.localScale = new Vector3(1, 1, 1);
		_buyBoosterWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_BUY_BOOSTER);
		

		// The booster index is passed to the window's JMBuyBoosterWindow component before the
		// window slides in, so the prefab must carry that component.
		JMBuyBoosterWindow jmBoosterWindow = (JMBuyBoosterWindow) _buyBoosterWindow.GetComponent(typeof(JMBuyBoosterWindow));
		jmBoosterWindow.SetBoosterIndex(bIndex);
		iTween.MoveTo(_buyBoosterWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_BUY_BOOSTER), "time", tweenTime, "islocal", true,
			"onComplete", "OnBuyBoosterWindowInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnBuyBoosterWindowInComplete1() {
		iTween.MoveTo(_buyBoosterWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_BUY_BOOSTER), "time", tweenTime, "islocal", true,
			"onComplete", "OnBuyBoosterWindowInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnBuyBoosterWindowInComplete2() {
	}

	/***********CloseChristmasPurchaseWindow*************/
	public void CloseChristmasPurchaseWindow() {
		
		if(_christmasPurchaseWindow != null) {
			Destroy(_christmasPurchaseWindow);
			_christmasPurchaseWindow = null;
		}
		
		CloseDialog();
	}
	
	/// <summary>
	/// Opens the Christmas purchase window with the standard entry at z -56.
	/// </summary>
	public void ShowChristmasPurchaseWindow() {
		
		if(_christmasPurchaseWindow!=null)
		{
			return;
		}
		Hide();

		
		_christmasPurchaseWindow = (GameObject) Instantiate(christmasPurchaseWindowPrefab);
		_christmasPurchaseWindow.transform.parent = this.transform;
		_christmasPurchaseWindow.transform.localScale = new Vector3(1, 1, 1);
		_christmasPurchaseWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_PURCHASE);

		iTween.MoveTo(_christmasPurchaseWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_PURCHASE), "time", tweenTime, "islocal", true,
			"onComplete", "OnChristmasPurchaseWindowInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnChristmasPurchaseWindowInComplete1() {
		iTween.MoveTo(_christmasPurchaseWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_CHRISTMAS_PURCHASE), "time", tweenTime, "islocal", true,
			"onComplete", "OnChristmasPurchaseWindowInComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void OnChristmasPurchaseWindowInComplete2() {
	}

	/***********CloseFacebookMessageWindow*************/
	public void CloseFacebookMessageWindow() {
		
		if(_fMessageWindow != null) {
			Destroy(_fMessageWindow);
			_fMessageWindow = null;
		}
		
		CloseDialog();
	}
	
	/// <summary>
	/// Opens the message window kept in _fMessageWindow with the standard entry at z -56.
	/// </summary>
	public void ShowFacebookMessageWindow() {
		
		if(_fMessageWindow!=null)
		{
			return;
		}
		Hide();
		_fMessageWindow = (GameObject) Instantiate(fMessageWindowPrefab);
		_fMessageWindow.transform.parent = this.transform;
		_fMessageWindow.transform.localScale = new Vector3(1, 1, 1);
		_fMessageWindow.transform.localPosition = new Vector3(0, 1136, MESSAGE_WINDOW_Z_ORDER_FACEBOOKMESSAGE);
		iTween.MoveTo(_fMessageWindow, iTween.Hash("position", new Vector3(0, -boundValue, MESSAGE_WINDOW_Z_ORDER_FACEBOOKMESSAGE), "time", tweenTime, "islocal", true,
			"onComplete", "OnFacebookMessageWindowInComplete1", "onCompleteTarget", this.gameObject));
	}
	
	void OnFacebookMessageWindowInComplete1() {
		iTween.MoveTo(_fMessageWindow, iTween.Hash("position", new Vector3(0, 0, MESSAGE_WINDOW_Z_ORDER_FACEBOOKMESSAGE), "time", tweenTime, "islocal", true,
			"onComplete", "OnFacebookMessageWindowInComplete2", "onCompleteTarget", this.gameObject));
	}

	void OnFacebookMessageWindowInComplete2() {
	}
	

	
	/// <summary>
	/// Destroys only the plain message or warning window. All other windows are left untouched.
	/// </summary>
	public void Hide () {
		if(_window != null) {
			Destroy(_window);
			_window = null;
		}
	}
	
	/// <summary>
	/// Last type set by ShowWarning, ShowMessage or the purchase, failure and friend windows. It is
	/// not reset when a window closes.
	/// </summary>
	public int Type {
		get {
			return _type;
		}
	}
	
	/// <summary>
	/// True while _dialog exists, which lasts until OnOutComplete2 destroys it.
	/// </summary>
	public bool DialogOn {
		get {
			return _dialog != null;
		}
	}
	
	/// <summary>
	/// Reports only the plain message or warning window, not the popups tracked in their own
	/// fields.
	/// </summary>
	public bool IsMessageWindowOn () {
		if(_window != null) {
			return true;
		}
		
		return false;
	}
}
