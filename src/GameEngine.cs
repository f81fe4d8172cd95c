using UnityEngine;

/// <summary>
/// The round's state: stage start, covered cells, pause, splash time, boosters and purchases.
/// </summary>
public class GameEngine : MonoBehaviour {

	public const int BOARD_WIDTH = 9;
	public const int BOARD_HEIGHT = 9;
	
	public GameObject gameBackgroundParticle;
	
	/// <summary>
	/// coveredCubes[x, y] is true while that cell is covered by a tutorial.
	/// </summary>
	public bool[,] coveredCubes = new bool[BOARD_WIDTH, BOARD_HEIGHT];
	
	private static GameEngine _instance;
	
	private bool _stageStartPending = false;
	private bool _paused = false;
	private bool _splashTime = false;
	private int _harvestPlus = 0;
	
	// Use this for initialization
	void Start () {
		_instance = this;
	}
	
	public static GameEngine GetInstance()
	{
		return _instance;
	}
	
	public bool Paused
	{
		get { return _paused; }
	}
	
	public bool SplashTime
	{
		get { return _splashTime; }
	}
	
	public int HarvestPlus
	{
		get { return _harvestPlus; }
	}
	
	/// <summary>
	/// The stage banner or its tutorial comes first; the bottom bar follows once the banner closes.
	/// </summary>
	public void GameStart()
	{
		StageManager.GetInstance().LoadStage(UserManager.GetInstance().Stage);
		GameView.GetInstance().Score = 0;
		_harvestPlus = 0;
		_paused = false;
		_splashTime = false;
		_stageStartPending = true;
		MessageWindow.GetInstance().ShowStageTargetBanner();
	}
	
	public void GameDestroy()
	{
		UnCoverAllCubes();
		HideGameBackgroundParticle();
		GameBottomBannerView.GetInstance().HideWindow();
	}
	
	public void GamePause()
	{
		_paused = true;
	}
	
	public void GameResume()
	{
		_paused = false;
	}
	
	public void ShowLoseDialog()
	{
		MessageWindow.GetInstance().StageFailed(true);
	}
	
	public void NotifySplashTimeStart()
	{
		_splashTime = true;
	}
	
	/// <summary>
	/// A closed tutorial banner brings the stage banner while the stage start is pending.
	/// </summary>
	public void CheckTrainingPending()
	{
		if (_stageStartPending)
		{
			MessageWindow.GetInstance().ShowStageTargetBanner();
		}
	}
	
	public void StartupViewWindowMove()
	{
		_stageStartPending = false;
		GameBottomBannerView.GetInstance().ShowWindow();
	}
	
	/// <summary>
	/// pos is a flat list of (x, y) pairs left uncovered; every other cell is covered.
	/// </summary>
	public void CoverCubesExceptPos(int[] pos)
	{
		for (int x=0; x<BOARD_WIDTH; x++)
		{
			for (int y=0; y<BOARD_HEIGHT; y++)
			{
				coveredCubes[x, y] = true;
			}
		}
		for (int i=0; i+1<pos.Length; i+=2)
		{
			coveredCubes[pos[i], pos[i+1]] = false;
		}
	}
	
	public void UnCoverAllCubes()
	{
		coveredCubes = new bool[BOARD_WIDTH, BOARD_HEIGHT];
	}
	
	public void ShowGameBackgroundParticle()
	{
		gameBackgroundParticle.active = true;
	}
	
	public void HideGameBackgroundParticle()
	{
		gameBackgroundParticle.active = false;
	}
	
	/// <summary>
	/// Booster 4 adds one to every harvest for the round and takes one from stock; booster 5 gives
	/// two more moves (its caller takes the stock).
	/// </summary>
	public void InvokeMagicBoosterAt(int boostIndex, int type, int x, int y)
	{
		switch (boostIndex)
		{
		case 4:
			_harvestPlus ++;
			GameBottomBannerView.GetInstance().UseBoost(4);
			break;
		case 5:
			StageManager.GetInstance().StageMoves += 2;
			break;
		}
	}
	
	public void PurchaseCorns(string code)
	{
		Debug.Log("PurchaseCorns " + code);
		switch (code)
		{
		case "300C":
			UserManager.GetInstance().Coins += 300;
			break;
		case "2000C":
			UserManager.GetInstance().Coins += 2000;
			break;
		case "5000C":
			UserManager.GetInstance().Coins += 5000;
			break;
		case "12000C":
			UserManager.GetInstance().Coins += 12000;
			break;
		case "ULIFE":
			LifeManager.GetInstance().SetUnlimitedLife();
			break;
		case "REMOVEAD":
			PlayerPrefs.SetInt(AdBannerManager.AD_REMOVED_RECORD, 1);
			PlayerPrefs.Save();
			break;
		case "FAIL":
			MessageWindow.GetInstance().ShowWarning("购买失败，请稍候再试！");
			break;
		}
	}
}
