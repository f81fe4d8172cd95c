using Parse;
using UnityEngine;
using Xunit;
using static Scene;

public class BoosterTests
{
	static void AtStage(int stage)
	{
		Level(1);
		UserManager.GetInstance().Stage = stage;
		StageManager.GetInstance().LoadStage(stage);
		Bar.UpdateAllBoosterStatus();
	}

	[Fact]
	public void BoostPanelSwitchesToggleAndTotalThePrice()
	{
		Level(1);
		Assert.Equal("700", Text("TotalPrice-Label"));
		Click("Switch2");
		Assert.Equal("switchOff", Sprite("Switch2"));
		Assert.Equal("500", Text("TotalPrice-Label"));
		Click("Switch4");
		Assert.Equal("350", Text("TotalPrice-Label"));
		Click("Switch2");
		Assert.Equal("switchOn", Sprite("Switch2"));
		Assert.Equal(550, BoostPanel.GetInstance().TotalPrice);
	}

	[Fact]
	public void BarShowsStockAndUnlocksByStage()
	{
		AtStage(9);
		Assert.Equal("4", Find("Booster1").transform.FindChild("Number-Label").GetComponent<UILabel>().text);
		Assert.Equal("3", Find("Booster5").transform.FindChild("Number-Label").GetComponent<UILabel>().text);
		bool[] locked = new bool[5];
		for (int i = 0; i < 5; i++) locked[i] = Find("Booster" + (i + 1)).transform.FindChild("Lock").gameObject.active;
		Assert.Equal(new[] { false, false, true, true, false }, locked);
		Assert.True(Bar.IsBoostUnlock(1) && !Bar.IsBoostUnlock(6));
	}

	[Fact]
	public void LockedClickIsIgnored()
	{
		AtStage(3);
		Click("Booster1");
		Frames(1);
		Assert.False(Bar.Boost1Pressed);
		Assert.Equal(0, Window.transform.childCount);
	}

	[Fact]
	public void ArmingOneOfTheFirstThreeDisarmsTheOthers()
	{
		AtStage(16);
		Click("Booster1");
		Frames(1);
		Assert.True(Bar.Boost1Pressed);
		Assert.True(Find("Booster1").transform.FindChild("Selected").gameObject.active);
		Assert.True(Shown("GameBackgroundParticle"));
		Assert.True(Shown("TouchToUseWindow(Clone)"));
		Click("Booster3");
		Assert.True(Bar.Boost3Pressed);
		Assert.False(Bar.Boost1Pressed);
		Click("Booster3");
		Assert.False(Bar.Boost3Pressed);
		Assert.False(Shown("GameBackgroundParticle"));
		Assert.Equal(4, Bar.Boost1Num);
	}

	[Fact]
	public void NoStockOpensTheBoostPurchaseWindow()
	{
		AtStage(16);
		Bar.AddBoostByNumberEx(2, -4);
		Click("Booster2");
		Frames(1);
		Assert.False(Bar.Boost2Pressed);
		Assert.Equal("PropItem2", Sprite("boostIcon"));
		Assert.Equal(2, Window.BackBoostIndex);
	}

	[Fact]
	public void BoosterFiveNeedsMovesAndTakesStock()
	{
		AtStage(9);
		StageManager.GetInstance().StageMoves = 0;
		Click("Booster5");
		Assert.Equal(3, Bar.Boost5Num);
		StageManager.GetInstance().StageMoves = 10;
		Umeng.GA.events.Clear();
		Click("Booster5");
		Assert.Equal(12, StageManager.GetInstance().StageMoves);
		Assert.Equal(2, Bar.Boost5Num);
		Assert.Equal("2", Find("Booster5").transform.FindChild("Number-Label").GetComponent<UILabel>().text);
		Assert.Equal(new[] { "boostMove 5 5" }, Umeng.GA.events);
		Assert.Equal(new[] { 4, 4, 3, 3, 2 }, (int[])ParseObject.saved[PlayerPrefs.GetString(ParseConnection.PARSE_RECORD_ID)]["boosts"]);
	}

	[Fact]
	public void BoosterFourAddsAHarvestAndStockNeverFallsBelowZero()
	{
		AtStage(33);
		Click("Booster4");
		Assert.Equal(1, GameEngine.GetInstance().HarvestPlus);
		Assert.Equal(2, Bar.Boost4Num);
		Bar.UseBoost(4);
		Bar.UseBoost(4);
		Bar.UseBoost(4);
		Assert.Equal(0, Bar.Boost4Num);
		Assert.Equal(0, PlayerPrefs.GetInt(GameBottomBannerView.BOOST_RECORD_NAME_PREFIX + "4"));
	}

	[Fact]
	public void BulletsAddStockWhenTheyArrive()
	{
		AtStage(1);
		Bar.AddBoostByNumber(2, 3, Find("GameScore"));
		Frames(29);
		Assert.Equal(4, Bar.Boost2Num);
		Frames(10);
		Assert.Equal(7, Bar.Boost2Num);
		Assert.Null(Find("BoosterBullet(Clone)"));
		Assert.Equal(Find("Booster2").transform.position.x, Find("GatherStar(Clone)").transform.position.x);
	}

	[Fact]
	public void UnlockMessageAndHintComeOnceEach()
	{
		AtStage(7);
		Assert.False(Bar.DisplayBoostUnlockMessage(8));
		Assert.True(Bar.DisplayBoostUnlockMessage(7));
		Frames(1);
		Assert.Equal("PropItem2", Sprite("propIcon"));
		Window.CloseBoostUnlockWindow();
		Bar.CheckBoostHint();
		Frames(1);
		Assert.Equal("点击新道具“金手指”来使用", Text("message"));
		Assert.False(Bar.DisplayBoostUnlockMessage(7));

		Click("Booster2");
		Frames(1);
		Assert.False(Window.IsBoostTrainingWindowShow());
		Assert.Equal("点击一颗糖果来收集那一行", Text("message"));
		Assert.Equal(new Vector3(0, 20, -66).ToString(), Position("TrainingWindowEx(Clone)").ToString());
		Assert.True(Bar.Boost2Pressed);

		Restart(1);
		Window.CloseTrainingBanner();
		Bar.CheckBoostHint();
		Frames(1);
		Assert.False(Window.IsBoostTrainingWindowShow());
	}

	[Fact]
	public void BarSlidesInBelowTheMagicHeightAndOut()
	{
		Level(1);
		Screen.height = 1312;
		Bar.ShowWindow();
		Frames(61);
		Screen.height = 1136;
		Assert.Equal(-1053f, Bar.transform.localPosition.y);
		Bar.HideWindow();
		Frames(61);
		Assert.Equal(-1250f, Bar.transform.localPosition.y);
	}
}
