/*
 * Drives whole-game behaviour through the Scene helpers: each test calls Level to wipe saved
 * preferences and load a level, advances a fixed number of frames, then checks scene objects,
 * label texts and singleton state. Saved timers are aged by writing back-dated PlayerPrefs strings
 * and calling Restart, so the reloaded level reads them without any waiting. Singletons, static
 * events, PlayerPrefs and the host's scene roots are shared by all tests, so they rely on Scene
 * turning off parallel test runs.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using UnityEngine;
using Xunit;
using static Scene;

public class GameTests
{
	/// <summary>
	/// Counts only root objects whose name carries the "(Clone)" suffix of an instantiated LogoDot,
	/// so the prefab itself and any dot parented under another object are not counted.
	/// </summary>
	static int Dots()
	{
		int dots = 0;
		foreach (GameObject root in Host.roots) if (root.name == "LogoDot(Clone)") dots++;
		return dots;
	}

	[Fact]
	public void LogoDotsFlyInFadeAndLevelOneLoads()
	{
		// Level 0 plays the logo: after 400 frames all 65 dots sit in a height band of 1.1 to 1.8,
		// at 500 frames their emitters are still running, and by 610 frames every dot is
		// destroyed, the logo is gone and the message window is up.
		Level(0);
		Frames(400);
		Assert.Equal(65, Dots());
		foreach (GameObject root in Host.roots)
			if (root.name == "LogoDot(Clone)") Assert.InRange(root.transform.localPosition.y, 1.1f, 1.8f);
		Frames(100);
		// Find returns one matching object, so this samples a single dot's emitter rather than all
		// of them.
		Assert.InRange(Find("LogoDot(Clone)").GetComponent<ParticleEmitter>().minEmission, 0.1f, 19f);
		Frames(110);
		Assert.Equal(0, Dots());
		Assert.False(Shown("FireLogo"));
		Assert.True(Shown("MessageWindow"));
	}

	[Fact]
	public void TapSkipsTheLogo()
	{
		Level(0);
		Frames(50);
		// Input.touches is assigned directly, so the next frame sees one touch in its Ended phase;
		// a single frame must be enough to skip from frame 50 straight to the message window.
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended } };
		Frames(1);
		Assert.True(Shown("MessageWindow"));
	}

	[Fact]
	public void ClockShowsTheTimeLeft()
	{
		Level(1);
		// The asserts fit the first argument as elapsed milliseconds and the second as total
		// seconds: 15000 ms of 60 s leaves 45 s, shown as 0:45 with a slider of 45 / 60 = 0.75.
		GameClock.GetInstance().UpdateTime(15000, 60);
		Assert.Equal(0.75f, Find("GameClock").GetComponent<UISlider>().sliderValue);
		Assert.Equal("0:45", Text("Label"));
		// 54500 ms of 120 s leaves 65.5 s, which shows as 1:6: the seconds are not zero-padded and
		// the half second counts up.
		GameClock.GetInstance().UpdateTime(54500, 120);
		Assert.Equal("1:6", Text("Label"));
		// UpdateTimeEx moves only the slider (30000 ms of 60 s gives 0.5) and leaves the label at
		// its last text.
		GameClock.GetInstance().UpdateTimeEx(30000, 60);
		Assert.Equal(0.5f, Find("GameClock").GetComponent<UISlider>().sliderValue);
		Assert.Equal("1:6", Text("Label"));
	}

	[Fact]
	public void CubeDisappearPlaysThreeFramesAndGoes()
	{
		Level(1);
		// Traced by frames: after 1 frame the clone shows CubeDisappear1, by frame 4 it shows
		// CubeDisappear2 at an x scale of 90, and by frame 12 it has removed itself.
		Object.Instantiate(Levels.prefabs["CubeDisappear"]);
		Frames(1);
		Assert.Equal("CubeDisappear1", Sprite("CubeDisappear(Clone)"));
		Frames(3);
		Assert.Equal("CubeDisappear2", Sprite("CubeDisappear(Clone)"));
		Assert.Equal(90f, Find("CubeDisappear(Clone)").transform.localScale.x);
		Frames(8);
		Assert.False(Shown("CubeDisappear(Clone)"));
	}

	[Fact]
	public void FadedMessageGivesWayToAGameTip()
	{
		Level(1);
		GameMessage.GetInstance().ShowMessage("hello");
		// After 150 frames the message is still the same text but faded to an alpha between 0.01
		// and 0.5.
		Frames(150);
		Assert.Equal("hello", Text("GameMessage"));
		Assert.InRange(Find("GameMessage").GetComponent<UILabel>().alpha, 0.01f, 0.5f);
		// A fixed seed makes the tip picked after the fade repeatable; the loop stops as soon as
		// the text changes, up to 5000 frames.
		Random.seed = 7;
		for (int i = 0; i < 5000 && Text("GameMessage") == "hello"; i++) Frames(1);
		List<string> tips = new List<string>();
		for (int id = 60; id <= 88; id++) tips.Add(LangManager.GetInstance().GetString(id));
		Assert.Contains(Text("GameMessage"), tips);
		// Checking that no tip string is empty keeps the Contains check above from passing on a
		// blank label.
		Assert.DoesNotContain("", tips);
	}

	[Fact]
	public void ScoreLabelFollowsTheRound()
	{
		Level(1);
		GameView.GetInstance().Score = 120;
		Frames(1);
		Assert.Equal("120", Text("GameScore"));
	}

	[Fact]
	public void LimitOfferStartsOnItsStagesCountsDownAndSurvivesARestart()
	{
		Level(1);
		LimitTimeProductManager offer = LimitTimeProductManager.GetInstance();
		// Stage 27 does not start the offer but stage 26 does; a frame is needed before the icon
		// appears.
		offer.CheckLimitOffer(27);
		Frames(1);
		Assert.False(offer.IsOfferEnable());
		Assert.False(Shown("LimitOfferIcon"));
		offer.CheckLimitOffer(26);
		Frames(1);
		Assert.True(Shown("LimitOfferIcon"));
		Assert.StartsWith("07:59:5", Text("LimitTime-Label"));

		// Moving the record 100 seconds back and restarting turns the countdown from 07:59:5x to
		// 07:58:xx, so the remaining time is read from the saved record on load. The invariant
		// culture keeps the stored text independent of the machine's date format.
		PlayerPrefs.SetString(LimitTimeProductManager.LIMIT_OFFER_RECORD_TIME, System.DateTime.Now.AddSeconds(-100).ToString(CultureInfo.InvariantCulture));
		Restart(1);
		Assert.StartsWith("07:58:", Text("LimitTime-Label"));
		int n1, n2, n3, n4, n5, n6, n7;
		LimitTimeProductManager.GetInstance().GetOfferNums(out n1, out n2, out n3, out n4, out n5, out n6, out n7);
		Assert.Equal(new[] { 26, 500, 4, 4, 2, 1, 3 }, new[] { n1, n2, n3, n4, n5, n6, n7 });

		// A record 8 hours old has run out the whole countdown, so the offer is off after the
		// restart.
		PlayerPrefs.SetString(LimitTimeProductManager.LIMIT_OFFER_RECORD_TIME, System.DateTime.Now.AddHours(-8).ToString(CultureInfo.InvariantCulture));
		Restart(1);
		Assert.False(LimitTimeProductManager.GetInstance().IsOfferEnable());
		LimitTimeProductManager.GetInstance().CheckLimitOffer(195);
		Frames(1);
		LimitTimeProductManager.GetInstance().DisalbeCurrentOffer();
		Frames(1);
		Assert.False(Shown("LimitOfferIcon"));
		LimitTimeProductManager.GetInstance().GetOfferNums(out n1, out n2, out n3, out n4, out n5, out n6, out n7);
		Assert.Equal(50, n1);
	}

	[Fact]
	public void DailyShareFillsTheLivesOncePerDay()
	{
		Level(1);
		ShareManager share = ShareManager.GetInstance();
		Assert.True(share.IsShareReady);
		// Dating the first play 2 hours back lets a failed stage cost a life, which the first hour
		// does not; the share must then refill lives to MAX_LIFE.
		PlayerPrefs.SetString(LifeManager.FIRST_PLAY_TIME_RECORD, System.DateTime.Now.AddHours(-2).ToString(CultureInfo.InvariantCulture));
		LifeManager.GetInstance().NotifyStageFailed();
		share.ShareDailyLife();
		Frames(1);
		Assert.Equal(LifeManager.MAX_LIFE, LifeManager.GetInstance().Lives);
		Assert.StartsWith("分享成功", Text("Message-Label"));
		Assert.False(share.IsShareReady);
		Assert.Matches("^[0-9]{2}：[0-9]{2}：[0-9]{2}$", share.GetLeftTimeString());

		// Once shared, a second share on the same day leaves the lost life unrefilled, so lives
		// stay at 4 until the time record is reset and read again.
		LifeManager.GetInstance().NotifyStageFailed();
		share.ShareDailyLife();
		Assert.Equal(4, LifeManager.GetInstance().Lives);
		share.ResetTimeRecord();
		share.ReadTimeRecord();
		Frames(1);
		Assert.True(share.IsShareReady);

		// Both time records are written under de-DE and read back under en-US after a restart; the
		// share must still be waiting and the offer still on. The finally block restores the
		// culture even if the restart fails, so later tests are unaffected.
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		share.UpdateShareTime();
		LimitTimeProductManager.GetInstance().EnalbeOfferWithIndex(2);
		CultureInfo.CurrentCulture = new CultureInfo("en-US");
		try { Restart(1); } finally { CultureInfo.CurrentCulture = culture; }
		Assert.False(ShareManager.GetInstance().IsShareReady);
		Assert.True(LimitTimeProductManager.GetInstance().IsOfferEnable());
	}

	[Fact]
	public void FailedShareWarnsAndOtherSharesAskNothing()
	{
		Level(1);
		ShareManager.GetInstance().ShareDummy();
		Frames(1);
		Assert.Equal("分享朋友圈功能正在开发，敬请期待！", Text("Message-Label"));
		Window.Hide();
		ShareManager.GetInstance().ShareFirstPurchase();
		Frames(1);
		Assert.False(Shown("WarningWindow(Clone)"));
		System.Collections.Hashtable error = new System.Collections.Hashtable();
		error["error_code"] = 208;
		// Scene.Level resets ShareSDK.failure to null, so only this share sees the error table;
		// its error_code 208 must appear in the warning text.
		cn.sharesdk.unity3d.ShareSDK.failure = error;
		ShareManager.GetInstance().ShareDailyLife();
		Frames(1);
		Assert.Equal("分享失败（208），请稍候再试并联系我们！", Text("Message-Label"));
	}

	[Fact]
	public void SkillsFitRepeatsAndThrottle()
	{
		Level(1);
		SkillManager skills = SkillManager.GetInstance();
		skills.InitSkill();
		// Two quick adds of type 3 count once; after a 120 ms real-time sleep the next add is
		// accepted and the repeat count reaches 2, so the throttle uses wall-clock time.
		Assert.False(skills.AddTypeEx(3));
		Assert.False(skills.AddTypeEx(3));
		Assert.Equal(1, skills.GetRepeatCount());
		Thread.Sleep(120);
		Assert.True(skills.AddTypeEx(3));
		Assert.Equal(2, skills.GetRepeatCount());
		// A different type restarts the repeat count at 1.
		skills.AddType(5);
		Assert.Equal(1, skills.GetRepeatCount());
		// Nine adds of type 2 leave the repeat count at 7 and attach a water effect under the
		// skill manager.
		for (int i = 0; i < 9; i++) skills.AddType(2);
		Assert.NotNull(skills.transform.FindChild("SkillEffectWater(Clone)"));
		Assert.Equal(7, skills.GetRepeatCount());
		Assert.True(skills.CheckSkillsEx());
	}

	[Fact]
	public void HeroStatsGrowWithLevelAndClamp()
	{
		HeroVO hero = new HeroVO();
		hero.LifeBase = 100;
		hero.LifeFactor = 10;
		hero.LifeFactorLevel = 5;
		// With base 100 and factor 10, level 7 gives 180 while level 3 gives 150.
		Assert.Equal(180, hero.GetLifeCount(7));
		Assert.Equal(150, hero.GetLifeCount(3));
		hero.AttackRangeMin = 10;
		hero.AttackRangeMax = 12;
		hero.AttackFactor = 3;
		hero.AttackFactorLevel = 2;
		// With minimum 10, factor 3 and factor level 2, level 4 gives 16 and the damage stays
		// between 16 and 18.
		Assert.Equal(16, hero.GetAttackMin(4));
		Assert.InRange(hero.GetAttackDamage(4), 16, 18);
		hero.CritRate = 0.1f;
		hero.CritFactor = 0.1f;
		hero.CritFactorLevel = 3;
		Assert.Equal(0.1f, hero.GetCriticalRate(3));
		Assert.Equal(1, hero.GetCriticalAmt(20));
		hero.CritAmt = 2;
		Assert.Equal(2, hero.GetCriticalAmt(20));
		hero.SputteringAmt = 1.5f;
		// A sputtering amount of 1.5 reads back as 1 and -1 as 0.
		Assert.Equal(1, hero.GetSputteringAmt(9));
		hero.SputteringAmt = -1;
		Assert.Equal(0, hero.GetSputteringAmt(9));
		hero.DodgeRate = 0;
		Assert.False(hero.Dodge(1));
	}

	[Fact]
	public void GoogleBillingCreditsAndConsumesOnlyARaisedPurchase()
	{
		List<string> consumed = new List<string>();
		System.Action<GooglePurchase> onConsumed = p => consumed.Add(p.productId);
		// The static event survives level loads, so the handler is removed straight after the
		// purchase to keep it out of later tests; the list must hold the product exactly once.
		GoogleIABManager.consumePurchaseSucceededEvent += onConsumed;
		Level(1);
		Assert.Equal(0, UserManager.GetInstance().Coins);
		GoogleIABManager.purchaseSucceeded("mk_2000coins");
		GoogleIABManager.consumePurchaseSucceededEvent -= onConsumed;
		Assert.Equal(2000, UserManager.GetInstance().Coins);
		Assert.Equal(new[] { "mk_2000coins" }, consumed);
		GoogleIABManager.purchaseFailed("declined");
		Frames(1);
		Assert.Equal("购买失败，请稍候再试！", Text("Message-Label"));
	}

	[Fact]
	public void PurchaseCodesCreditWhatTheyName()
	{
		Level(1);
		GameEngine engine = GameEngine.GetInstance();
		// Codes ending in C add their number of coins, 300 + 12000 = 12300; REMOVEAD turns the
		// banner off and an unknown code adds nothing.
		engine.PurchaseCorns("300C");
		engine.PurchaseCorns("12000C");
		Assert.Equal(12300, UserManager.GetInstance().Coins);
		Assert.True(AdBannerManager.WillDisplayAD());
		engine.PurchaseCorns("REMOVEAD");
		Assert.False(AdBannerManager.WillDisplayAD());
		engine.PurchaseCorns("UNKNOWN");
		Assert.Equal(12300, UserManager.GetInstance().Coins);
	}

	[Fact]
	public void CarrierBillingCallsTheActivityAndCreditsNothing()
	{
		Level(1);
		// AndroidJavaClass.calls records each Java call, so clearing it first leaves only the two
		// purchases, sent with item codes 004 and 001; no coins arrive at call time.
		AndroidJavaClass.calls.Clear();
		IAPConnection.GetInstance().BuyDiamondPackage3();
		IAPConnection.GetInstance().BuyLimitPackage();
		Assert.Equal(2, AndroidJavaClass.calls.Count);
		Assert.EndsWith(".PurchaseItem(com.unity3d.player.UnityPlayer.currentActivity, 004)", AndroidJavaClass.calls[0]);
		Assert.EndsWith(", 001)", AndroidJavaClass.calls[1]);
		Assert.Equal(0, UserManager.GetInstance().Coins);
	}
}
