/*
 * Keeps the five-booster bar at the bottom of the game screen: each booster's stock count and a
 * one-time hint flag live in fields and are mirrored to PlayerPrefs. The key for each value is a
 * prefix plus the booster's index. A booster unlocks once the user's stage reaches its unlock
 * level. Clicks either toggle a selection (boosters 1 to 3) or act at once (4 and 5). After each
 * change, UpdateAllBoosterStatus pushes selection, counts and locks to the matching entry in
 * boosterScripts. Start must run before GetInstance returns this object, and it loads the stored
 * values before the first refresh.
 */
using UnityEngine;

public class GameBottomBannerView : MonoBehaviour {
 /// <summary>
 /// Cloned once per item by AddBoostByNumber, which reads a BoosterBulletScript component from each
 /// clone.
 /// </summary>
 public GameObject boosterBulletPrefab = null;
 /// <summary>
 /// Assigned in Start, so GetInstance returns null until this component has started.
 /// </summary>
 private static GameBottomBannerView _instance = null;

 /// <summary>
 /// Local Y targets for the slide tweens; ShowWindow also subtracts MyUIRoot's GetMagicHeight from
 /// the shown position.
 /// </summary>
 private const int HIDE_POS_Y = -1250;
 private const int SHOW_POS_Y = -965;

 /// <summary>
 /// Entry 0 belongs to boost 1 and entry 4 to boost 5; UpdateAllBoosterStatus reads all five, so
 /// the array needs at least five entries.
 /// </summary>
 public KingBoosterItemScript[] boosterScripts = null;
 
 /// <summary>
 /// Stock key is this prefix plus the index digit, so boost 3's stock is stored under
 /// "BoostRecordNamePrefix3".
 /// </summary>
 public const string BOOST_RECORD_NAME_PREFIX   = "BoostRecordNamePrefix";
 
 public const int BOOST_PRICE_1 = 15;
 public const int BOOST_PRICE_2 = 24;
 public const int BOOST_PRICE_3 = 36;
 public const int BOOST_PRICE_4 = 24;
 public const int BOOST_PRICE_5 = 15;


 /// <summary>
 /// Hint key is this prefix plus the index digit; it holds 1 once that booster's hint has been
 /// shown.
 /// </summary>
 public const string BOOST_HINT_RECORD_PREFIX = "BoostHintRecordNamePrefix";
 
 /// <summary>
 /// A booster unlocks when the stage is at or above its value, so boost 5 (stage 9) unlocks before
 /// boost 3 (stage 16).
 /// </summary>
 public const int BOOST_1_UNLOCK_LEVEL = 4;
 public const int BOOST_2_UNLOCK_LEVEL = 7;
 public const int BOOST_3_UNLOCK_LEVEL = 16;
 public const int BOOST_4_UNLOCK_LEVEL = 33;
 public const int BOOST_5_UNLOCK_LEVEL = 9;
 
 /// <summary>
 /// 1 means the hint was shown; IsBoostHintted treats every other value as not shown.
 /// </summary>
 private int _boost1Hinted = 0;
 private int _boost2Hinted = 0;
 private int _boost3Hinted = 0;
 private int _boost4Hinted = 0;
 private int _boost5Hinted = 0;
 
 private int _boost1Num = 0;
 private int _boost2Num = 0;
 private int _boost3Num = 0;
 private int _boost4Num = 0;
 private int _boost5Num = 0;
 
 /// <summary>
 /// Selection state; NotifyBoosterClicked keeps at most one of boosts 1 to 3 selected, and only
 /// those three are ever set true.
 /// </summary>
 private bool _boost1Pressed = false;
 private bool _boost2Pressed = false;
 private bool _boost3Pressed = false;
 private bool _boost4Pressed = false;
 private bool _boost5Pressed = false;
 
 /// <summary>
 /// Duration in seconds passed to iTween for both the show and the hide slide.
 /// </summary>
 public float tweenTime = 1.0f;
 
 /// <summary>
 /// Example: at stage 9, boosts 1, 2 and 5 are unlocked and 3 and 4 are locked. Any index outside 1
 /// to 5 returns false.
 /// </summary>
 public bool IsBoostUnlock(int bIndex)
 {
  int currentStage = UserManager.GetInstance().Stage;
  switch (bIndex)
  {
   case 1:
    if (currentStage >= BOOST_1_UNLOCK_LEVEL)
     return true;
    break;
    
   case 2:
    if (currentStage >= BOOST_2_UNLOCK_LEVEL)
     return true;
    break;
    
   case 3:
    if (currentStage >= BOOST_3_UNLOCK_LEVEL)
     return true;
    break;
    
   case 4:
    if (currentStage >= BOOST_4_UNLOCK_LEVEL)
     return true;
    break;
    
   case 5:
    if (currentStage >= BOOST_5_UNLOCK_LEVEL)
     return true;
    break;
  
  }
  return false;
 }
 
 /// <summary>
 /// Any index outside 1 to 5 counts as hinted, so the hint and unlock checks show nothing for it.
 /// </summary>
 public bool IsBoostHintted(int bIndex)
 {
  switch (bIndex)
  {
   case 1:
    return _boost1Hinted == 1;
   
   case 2:
    return _boost2Hinted == 1;
    
   case 3:
    return _boost3Hinted == 1;
    
   case 4:
    return _boost4Hinted == 1;
   
   case 5:
    return _boost5Hinted == 1;
  }
  return true;
 }
 
 /// <summary>
 /// Clears every hint flag and sets the stocks to 4, 4, 1, 4 and 3, writing all ten keys before a
 /// single Save.
 /// </summary>
 public void ResetBoostData()
 {
  _boost1Hinted = 0;
  _boost2Hinted = 0;
  _boost3Hinted = 0;
  _boost4Hinted = 0;
  _boost5Hinted = 0;
  
  PlayerPrefs.SetInt(BOOST_HINT_RECORD_PREFIX + "1", _boost1Hinted);
  PlayerPrefs.SetInt(BOOST_HINT_RECORD_PREFIX + "2", _boost2Hinted);
  PlayerPrefs.SetInt(BOOST_HINT_RECORD_PREFIX + "3", _boost3Hinted);
  PlayerPrefs.SetInt(BOOST_HINT_RECORD_PREFIX + "4", _boost4Hinted);
  PlayerPrefs.SetInt(BOOST_HINT_RECORD_PREFIX + "5", _boost5Hinted);
  
  _boost1Num = 4;
  _boost2Num = 4;
  _boost3Num = 1;
  _boost4Num = 4;
  _boost5Num = 3;
  
  PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + "1", _boost1Num);
  PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + "2", _boost2Num);
  PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + "3", _boost3Num);
  PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + "4", _boost4Num);
  PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + "5", _boost5Num);
  
  PlayerPrefs.Save();
 }
 
 /// <summary>
 /// Saves right away for each flag; an index outside 1 to 5 changes nothing and writes nothing.
 /// </summary>
 public void SetBoostHintted(int bIndex)
 {
  switch (bIndex)
  {
   case 1:
    _boost1Hinted = 1;
    PlayerPrefs.SetInt(BOOST_HINT_RECORD_PREFIX + "1", _boost1Hinted);
    PlayerPrefs.Save();
    break;
   
   case 2:
    _boost2Hinted = 1;
    PlayerPrefs.SetInt(BOOST_HINT_RECORD_PREFIX + "2", _boost2Hinted);
    PlayerPrefs.Save();
    break;
    
   case 3:
    _boost3Hinted = 1;
    PlayerPrefs.SetInt(BOOST_HINT_RECORD_PREFIX + "3", _boost3Hinted);
    PlayerPrefs.Save();
    break;
    
   case 4:
    _boost4Hinted = 1;
    PlayerPrefs.SetInt(BOOST_HINT_RECORD_PREFIX + "4", _boost4Hinted);
    PlayerPrefs.Save();
    break;
    
   case 5:
    _boost5Hinted = 1;
    PlayerPrefs.SetInt(BOOST_HINT_RECORD_PREFIX + "5", _boost5Hinted);
    PlayerPrefs.Save();
    break;
  }
 }
 
 /// <summary>
 /// A missing key reads as 0, so a fresh install shows every hint.
 /// </summary>
 public void ReadBoostHintFlag()
 {
  _boost1Hinted = PlayerPrefs.GetInt(BOOST_HINT_RECORD_PREFIX + "1", 0);
  _boost2Hinted = PlayerPrefs.GetInt(BOOST_HINT_RECORD_PREFIX + "2", 0);
  _boost3Hinted = PlayerPrefs.GetInt(BOOST_HINT_RECORD_PREFIX + "3", 0);
  _boost4Hinted = PlayerPrefs.GetInt(BOOST_HINT_RECORD_PREFIX + "4", 0);
  _boost5Hinted = PlayerPrefs.GetInt(BOOST_HINT_RECORD_PREFIX + "5", 0);
 }
 
	// Use this for initialization
	void Start () {
  _instance = this;
  
  _boost1Pressed = false;
  _boost2Pressed = false;
  _boost3Pressed = false;
  _boost4Pressed = false;
  _boost5Pressed = false;
  
  // Both reads must come before UpdateAllBoosterStatus so that the first refresh shows the stored
  // counts and not the zero defaults.
  ReadBoostHintFlag();
  GetBoostsRecord();
  UpdateAllBoosterStatus();
  
 }
 
 /// <summary>
 /// These properties are read-only; stock changes only through AddBoostByNumberEx, UseBoost,
 /// ResetBoostData or GetBoostsRecord.
 /// </summary>
 public int Boost1Num
 {
  get
  {
   return _boost1Num;
  }
 }
 
 public int Boost2Num
 {
  get
  {
   return _boost2Num;
  }
 }
 
 public int Boost3Num
 {
  get
  {
   return _boost3Num;
  }
 }
 
 public int Boost4Num
 {
  get
  {
   return _boost4Num;
  }
 }
 
 public int Boost5Num
 {
  get
  {
   return _boost5Num;
  }
 }
 
 /// <summary>
 /// The unlock levels are all different, so at most one window opens per call. The method does not
 /// set the hinted flag; CheckBoostHint does that. Example: at level 7 with boost 2 not yet hinted,
 /// it opens window 2 and returns true.
 /// </summary>
 public bool DisplayBoostUnlockMessage(int level)
 {
  bool need = false;
  if (level == BOOST_1_UNLOCK_LEVEL && !IsBoostHintted(1))
  {
   MessageWindow.GetInstance().ShowBoostUnlockWindow(1, "新道具解锁：勺子。帮助你收集一颗美味糖果。");
   need = true;
  }
   
  if (level == BOOST_2_UNLOCK_LEVEL && !IsBoostHintted(2))
  {
   MessageWindow.GetInstance().ShowBoostUnlockWindow(2,  "新道具解锁：金手指。帮助你收集一行美味糖果。");
   need = true;
  }
   
  if (level == BOOST_3_UNLOCK_LEVEL && !IsBoostHintted(3))
  {
   MessageWindow.GetInstance().ShowBoostUnlockWindow(3, "新道具解锁：五彩花。帮助你收集同一色的所有美味糖果。");
   need = true;
  }
   
  if (level == BOOST_4_UNLOCK_LEVEL && !IsBoostHintted(4))
  {
   MessageWindow.GetInstance().ShowBoostUnlockWindow(4, "新道具解锁：收获+1。所有糖果的可收集数+1。");
   need = true;
  }
   
  if (level == BOOST_5_UNLOCK_LEVEL && !IsBoostHintted(5))
  {
   MessageWindow.GetInstance().ShowBoostUnlockWindow(5, "新道具解锁：+2步。当前关卡的步数+2。");
   need = true;
  }
  return need;
 }
 
 
 /// <summary>
 /// When a key is missing, the defaults are 4, 4, 3, 3 and 3 for boosts 1 to 5.
 /// </summary>
 public void GetBoostsRecord()
 {
  _boost1Num = PlayerPrefs.GetInt(BOOST_RECORD_NAME_PREFIX + "1", 4); //magic boom
  _boost2Num = PlayerPrefs.GetInt(BOOST_RECORD_NAME_PREFIX + "2", 4); //one row destroy boom
  _boost3Num = PlayerPrefs.GetInt(BOOST_RECORD_NAME_PREFIX + "3", 3); //one color destroy 
  _boost4Num = PlayerPrefs.GetInt(BOOST_RECORD_NAME_PREFIX + "4", 3);
  _boost5Num = PlayerPrefs.GetInt(BOOST_RECORD_NAME_PREFIX + "5", 3); //steps +2
 }
 
 /// <summary>
 /// Launches one bullet per item toward the matching button. Each bullet's DelayFrame is its loop
 /// index, so bullets leave three frames apart. A count of zero or less spawns none. This method
 /// does not change stock; AddBoostByNumberEx does.
 /// </summary>
 public void AddBoostByNumber(int boostIndex, int boostCount, GameObject startObj)
 {
  for (int i=0; i<boostCount; i++)
  {
   GameObject obj = Instantiate(boosterBulletPrefab) as GameObject;
   // Parenting each bullet to the banner keeps it inside this UI hierarchy while it flies.
   obj.transform.parent = transform;
   obj.transform.position = startObj.transform.position;
   BoosterBulletScript script = obj.GetComponent(typeof(BoosterBulletScript)) as BoosterBulletScript;
   script.BoosterIndex = boostIndex;
   script.DelayFrame = i;
   // The target is boosterScripts[boostIndex-1], so boostIndex must be 1 to 5 or this indexing
   // throws.
   script.SetStartEndTarget(startObj, boosterScripts[boostIndex-1].gameObject);
  }
 }
 
 /// <summary>
 /// Adds to the stored stock, saves and refreshes the bar. Example: a stock of 2 plus a count of 3
 /// stores 5. With an unknown index, nothing is stored, but it still saves and refreshes.
 /// </summary>
 public void AddBoostByNumberEx(int boostIndex, int boostCount)
 {
  switch (boostIndex)
  {
   case 1:
    _boost1Num += boostCount;
    PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + "1", _boost1Num);
  break;
   
   case 2:
    _boost2Num += boostCount;
    PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + "2", _boost2Num);
  break;
    
   case 3:
    _boost3Num += boostCount;
    PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + "3", _boost3Num);
  break;
    
   case 4:
    _boost4Num += boostCount;
    PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + "4", _boost4Num);
  break;
    
   case 5:
    _boost5Num += boostCount;
    PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + "5", _boost5Num);
   break;
  
  }
  
  
  PlayerPrefs.Save();
  
  UpdateAllBoosterStatus();
 }
 
 /// <summary>
 /// Takes one from the stock, clamped so that 0 stays 0. It writes the new value, logs the use
 /// through Umeng.GA.Use, asks ParseConnection to upload the record, then saves once and refreshes
 /// the bar.
 /// </summary>
 public void UseBoost(int boostIndex)
 {

  switch (boostIndex)
  {
   case 1:
    _boost1Num --;
    if (_boost1Num < 0) _boost1Num = 0;
    PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + "1", _boost1Num);
    Umeng.GA.Use("boostDSingle", 1, 5);
     ParseConnection.GetInstance().UploadRecordToServerById();
   break;
   
   case 2:
    _boost2Num --;
     if (_boost2Num < 0) _boost2Num = 0;
    PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + "2", _boost2Num);
    Umeng.GA.Use("boostDRow", 2, 8);
     ParseConnection.GetInstance().UploadRecordToServerById();
   break;
    
   case 3:
    _boost3Num --;
     if (_boost3Num < 0) _boost3Num = 0;
    PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + "3", _boost3Num);
    Umeng.GA.Use("boostDType", 3, 12);
     ParseConnection.GetInstance().UploadRecordToServerById();
   break;
    
   case 4:
    _boost4Num --;
     if (_boost4Num < 0) _boost4Num = 0;
    PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + "4", _boost4Num);
    Umeng.GA.Use("boostOutput", 4, 8);
     ParseConnection.GetInstance().UploadRecordToServerById();
   break;
    
   case 5:
    _boost5Num --;
     if (_boost5Num < 0) _boost5Num = 0;
    PlayerPrefs.SetInt(BOOST_RECORD_NAME_PREFIX + "5", _boost5Num);
    Umeng.GA.Use("boostMove", 5, 5);
     ParseConnection.GetInstance().UploadRecordToServerById();
   break;
  
  }
  
  PlayerPrefs.Save();
  
  UpdateAllBoosterStatus();
 }
 
 public bool Boost1Pressed
 {
  get { return _boost1Pressed; }
 }
 
 public bool Boost2Pressed
 {
  get { return _boost2Pressed; }
 }
 
 public bool Boost3Pressed
 {
  get { return _boost3Pressed; }
 }
 
 public bool Boost4Pressed
 {
  get { return _boost4Pressed; }
 }
 
 public bool Boost5Pressed
 {
  get { return _boost5Pressed; }
 }
 
 /// <summary>
 /// Clears every selection and refreshes the buttons; stock is unchanged.
 /// </summary>
 public void ResetAllBoosters()
 {
  _boost1Pressed = false;
  _boost2Pressed = false;
  _boost3Pressed = false;
  _boost4Pressed = false;
  _boost5Pressed = false;
  
  UpdateAllBoosterStatus();
 }
 
 /// <summary>
 /// A locked booster returns at once with no refresh. For boosts 1 to 3, a stock of zero or less
 /// plays the click sound, opens the purchase window and returns. Otherwise the click toggles the
 /// selection without spending stock. Boost 4 runs its effect immediately. Boost 5 runs its effect
 /// and spends one through UseBoost.
 /// </summary>
 public void NotifyBoosterClicked(int bIndex)
 {
  switch (bIndex)
  {
   case 1:
    if (!IsBoostUnlock(1)) return;
    // An open training window is replaced by a one-line banner telling the player how to use the
    // selected booster.
    if (MessageWindow.GetInstance().IsBoostTrainingWindowShow())
    {
     MessageWindow.GetInstance().CloseBoostTrainingWindow();
     MessageWindow.GetInstance().ShowTrainingBannerEx("点击一颗糖果来收集它");
    }
    
    if (Boost1Num <= 0)
    {
     MusicManager.GetInstance().PlayButtonClickSound();
     MessageWindow.GetInstance().ShowBoostPurchaseWindow(1);
     return;
    }
    
    // A second click on the same button cancels the selection and hides the background particles.
    _boost1Pressed = !_boost1Pressed;
    if (_boost1Pressed)
    {
     // Selecting one booster clears the other two, so only one selection is active at a time.
     _boost2Pressed = false;
     _boost3Pressed = false;
     GameEngine.GetInstance().ShowGameBackgroundParticle();
     
     MessageWindow.GetInstance().ShowTouchToUseWindow();
    }
    else
    {
     GameEngine.GetInstance().HideGameBackgroundParticle();
    }
   break;
    
   case 2:
    if (!IsBoostUnlock(2)) return;
    if (MessageWindow.GetInstance().IsBoostTrainingWindowShow())
    {
      MessageWindow.GetInstance().CloseBoostTrainingWindow();
     MessageWindow.GetInstance().ShowTrainingBannerEx("点击一颗糖果来收集那一行");
    }
    
    if (Boost2Num <= 0)
    {
     MusicManager.GetInstance().PlayButtonClickSound();
     MessageWindow.GetInstance().ShowBoostPurchaseWindow(2);
     return;
    }
    
    _boost2Pressed = !_boost2Pressed;
    if (_boost2Pressed)
    {
     _boost1Pressed = false;
     _boost3Pressed = false;
      GameEngine.GetInstance().ShowGameBackgroundParticle();
     
     MessageWindow.GetInstance().ShowTouchToUseWindow();
    }
    else
    {
      GameEngine.GetInstance().HideGameBackgroundParticle();
    }
    
   break;
    
   case 3:
    if (!IsBoostUnlock(3)) return;
    if (MessageWindow.GetInstance().IsBoostTrainingWindowShow())
    {
      MessageWindow.GetInstance().CloseBoostTrainingWindow();
     MessageWindow.GetInstance().ShowTrainingBannerEx("点击一颗糖果来收集所有同色的那些糖果");
    }
    
    if (Boost3Num <= 0)
    {
     MusicManager.GetInstance().PlayButtonClickSound();
     MessageWindow.GetInstance().ShowBoostPurchaseWindow(3);
     return;
    }
    
    _boost3Pressed = !_boost3Pressed;
    if (_boost3Pressed)
    {
     _boost1Pressed = false;
     _boost2Pressed = false;
      GameEngine.GetInstance().ShowGameBackgroundParticle();
     
     MessageWindow.GetInstance().ShowTouchToUseWindow();
    }
    else
    {
      GameEngine.GetInstance().HideGameBackgroundParticle();
    }
   break;
    
   case 4:
    if (!IsBoostUnlock(4)) return;
    if (MessageWindow.GetInstance().IsBoostTrainingWindowShow())
    {
      MessageWindow.GetInstance().CloseBoostTrainingWindow();
    }
    
    if (Boost4Num <= 0)
    {
     MusicManager.GetInstance().PlayButtonClickSound();
      MessageWindow.GetInstance().ShowBoostPurchaseWindow(4);
     return;
    }
   
    // No stock is taken in this method for boost 4.
    GameEngine.GetInstance().InvokeMagicBoosterAt(4, 0, 0, 0);
    
   break;
    
   case 5:
    if (!IsBoostUnlock(5)) return;
    // With no moves left, the click is ignored and the bar is not refreshed.
    if (StageManager.GetInstance().StageMoves <= 0) return;
    if (Boost5Num <= 0)
    {
     MusicManager.GetInstance().PlayButtonClickSound();
     MessageWindow.GetInstance().ShowBoostPurchaseWindow(5);
     return;
    }
   
    GameEngine.GetInstance().InvokeMagicBoosterAt(5, 0, 0, 0);
    // UseBoost refreshes the bar itself, and the refresh after the switch runs again.
    UseBoost(5);
   
   break;
   
   
  }
  
  // Reached only when no case returned early.
  UpdateAllBoosterStatus();
 }
 
 /// <summary>
 /// Matches the current stage exactly, shows a training window at a fixed position per button, and
 /// marks the booster as hinted so that the window appears only once. Only boosts 1 to 4 are
 /// covered. Calling this before DisplayBoostUnlockMessage on the same level suppresses that unlock
 /// window.
 /// </summary>
 public void CheckBoostHint()
 {
  if (UserManager.GetInstance().Stage == BOOST_1_UNLOCK_LEVEL && !IsBoostHintted(1))
  {
   MessageWindow.GetInstance().ShowBoostTrainingWindow("点击新道具“勺子”来使用", -195, -345);
   SetBoostHintted(1);
  }
   
  if (UserManager.GetInstance().Stage == BOOST_2_UNLOCK_LEVEL && !IsBoostHintted(2))
  {
   MessageWindow.GetInstance().ShowBoostTrainingWindow("点击新道具“金手指”来使用", -80, -345);
   SetBoostHintted(2);
  }
   
  if (UserManager.GetInstance().Stage == BOOST_3_UNLOCK_LEVEL && !IsBoostHintted(3))
  {
   MessageWindow.GetInstance().ShowBoostTrainingWindow("点击新道具“五彩花”来使用", 35, -345);
   SetBoostHintted(3);
  }
   
  if (UserManager.GetInstance().Stage == BOOST_4_UNLOCK_LEVEL && !IsBoostHintted(4))
  {
   MessageWindow.GetInstance().ShowBoostTrainingWindow("点击新道具“收获+1”来使用", 150, -345);
   SetBoostHintted(4);
  }
  
 }
 
 /// <summary>
 /// Selection is applied to the first four buttons only; counts and lock states are applied to all
 /// five.
 /// </summary>
 public void UpdateAllBoosterStatus()
 {
  if (_boost1Pressed)
  {
   boosterScripts[0].SetSelected(true);
  }
  else
  {
   boosterScripts[0].SetSelected(false);
  }
  
  if (_boost2Pressed)
  {
   boosterScripts[1].SetSelected(true);
  }
  else
  {
   boosterScripts[1].SetSelected(false);
  }
  
  if (_boost3Pressed)
  {
   boosterScripts[2].SetSelected(true);
  }
  else
  {
   boosterScripts[2].SetSelected(false);
  }
  
  if (_boost4Pressed)
  {
   boosterScripts[3].SetSelected(true);
  }
  else
  {
   boosterScripts[3].SetSelected(false);
  }
  
  boosterScripts[0].SetNumber(_boost1Num);
  boosterScripts[1].SetNumber(_boost2Num);
  boosterScripts[2].SetNumber(_boost3Num);
  boosterScripts[3].SetNumber(_boost4Num);
  boosterScripts[4].SetNumber(_boost5Num);
  
  boosterScripts[0].SetLock(!IsBoostUnlock(1));
  boosterScripts[1].SetLock(!IsBoostUnlock(2));
  boosterScripts[2].SetLock(!IsBoostUnlock(3));
  boosterScripts[3].SetLock(!IsBoostUnlock(4));
  boosterScripts[4].SetLock(!IsBoostUnlock(5));
  
 }
 
	// Update is called once per frame
	void Update () {
	}

 public static GameBottomBannerView GetInstance() {
  return _instance;
 }
 
 /// <summary>
 /// Slides the bar to local Y -1250, keeping its current x and z.
 /// </summary>
 public void HideWindow()
 {
  iTween.MoveTo(gameObject, iTween.Hash(new object[]{"position", new Vector3(transform.localPosition.x, HIDE_POS_Y, transform.localPosition.z), "time", tweenTime,
      "islocal", true, "onComplete", "OnWindowHideComplete", "onCompleteTarget", gameObject}));
 }
 
 /// <summary>
 /// iTween finds this by its name through onComplete, so renaming it also needs the string in
 /// HideWindow changed.
 /// </summary>
 private void OnWindowHideComplete()
 {
 }
 
 /// <summary>
 /// Refreshes first so the bar shows current values as it slides in. Example: with a magic height
 /// of 40, the target Y is -965 - 40 = -1005.
 /// </summary>
 public void ShowWindow()
 {
  UpdateAllBoosterStatus();
  iTween.MoveTo(gameObject, iTween.Hash(new object[]{"position", new Vector3(transform.localPosition.x, SHOW_POS_Y - MyUIRoot.GetInstance().GetMagicHeight(), transform.localPosition.z), "time", tweenTime,
      "islocal", true, "onComplete", "OnWindowShowComplete", "onCompleteTarget", gameObject}));
 }
 
 /// <summary>
 /// Named in ShowWindow's onComplete string, so a rename needs that string changed too.
 /// </summary>
 private void OnWindowShowComplete()
 {
 }
}
