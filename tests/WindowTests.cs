/*
 * Opens and closes the pop-ups of MessageWindow through its Show and Close calls, by clicking
 * named buttons with Scene.Click, and by SendMessage with built method names. Most windows slide
 * in, so checks of a resting position of 0 wait about 30 frames. Window.transform.childCount is
 * used to see that a second Show does not stack another copy. Managers backed by PlayerPrefs
 * (daily bonus, lives, limit offer) get back-dated dates written in the invariant culture to stand
 * for elapsed days or hours.
 */
using System.Globalization;
using Facebook;
using UnityEngine;
using Xunit;
using static Scene;

public class WindowTests
{
	[Fact]
	public void OkOnInGamePurchaseMessageOpensTheDiamondWindow()
	{
		Level(1);
		// With the in-game purchase type, OK replaces the message with the diamond window,
		// parented under MessageWindow and resting at y 0 after 30 frames.
		Window.ShowMessage("", "钻石不足", MessageWindow.MESSAGE_WINDOW_PURCHASE_IN_GAME);
		Frames(1);
		Assert.Equal("钻石不足", Text("Message-Label"));
		Click("MessageOKButton");
		Frames(30);
		Assert.Equal(Window.transform, Find("PurchaseDiamondsWindow(Clone)").transform.parent);
		Assert.Equal(0f, Position("PurchaseDiamondsWindow(Clone)").y);
		Assert.False(Shown("MessageWindow(Clone)"));
	}

	[Fact]
	public void OkDoesEachTypesActionAndNoOnlyCloses()
	{
		Level(1);
		Window.ShowMessage("", "new game?", MessageWindow.MESSAGE_WINDOW_NEW_GAME_CONFIRM);
		Frames(1);
		// NO only closes, leaving View1, while OK on the same type switches to View2.
		Click("MessageNOButton");
		Frames(1);
		Assert.False(Shown("MessageWindow(Clone)"));
		Assert.True(Shown("View1"));

		Window.ShowMessage("", "new game?", MessageWindow.MESSAGE_WINDOW_NEW_GAME_CONFIRM);
		Frames(1);
		Click("MessageOKButton");
		Frames(1);
		Assert.True(Shown("View2"));
		Assert.False(Shown("View1"));

		Window.ShowMessage("", "review?", MessageWindow.MESSAGE_WINDOW_CUSTOMER_REVIEW);
		Frames(1);
		Click("MessageOKButton");
		// The review OK opens a store review page, seen through Application.lastURL.
		Assert.Contains("viewContentsUserReviews", Application.lastURL);

		// The friend must exist before the login OK so the name lookup by id can find it.
		AddFriend("f1", "Amy", 9);
		Window.ShowMessage("", "login?", MessageWindow.MESSAGE_WINDOW_FACEBOOK_LOGIN);
		Frames(1);
		Click("MessageOKButton");
		Assert.True(FB.IsLoggedIn);
		Assert.Equal("Amy", FacebookLeaderboardPannel.GetInstance().GetFriendNameByFacebookId("f1"));

		Window.ShowWarning("warning");
		Frames(1);
		Click("MessageOKButton");
		Frames(1);
		Assert.False(Shown("WarningWindow(Clone)"));
		// Closing the warning keeps the window's type at MESSAGE_WINDOW_WARNING.
		Assert.Equal(MessageWindow.MESSAGE_WINDOW_WARNING, Window.Type);
	}

	[Fact]
	public void InformationWindowsSlideInOnceAndClose()
	{
		Level(1);
		// The two arrays pair by index; the clone names differ from the short names for
		// FacebookMessage and BossSelector.
		string[] windows = { "Setting", "Miik", "Email", "FacebookMessage", "Review", "BossSelector" };
		string[] clones = { "SettingWindow", "MiikWindow", "EmailWindow", "FMessageWindow", "ReviewWindow", "BossStageSelectorWindow" };
		for (int i = 0; i < windows.Length; i++)
		{
			// SendMessage calls the method by its built name, so renaming a Show or Close method
			// fails only at run time. Show is sent twice so the child count of 1 proves the second
			// call adds nothing.
			Window.gameObject.SendMessage("Show" + windows[i] + "Window");
			Window.gameObject.SendMessage("Show" + windows[i] + "Window");
			Frames(30);
			Assert.Equal(0f, Position(clones[i] + "(Clone)").y);
			Assert.Equal(1, Window.transform.childCount);
			Window.gameObject.SendMessage("Close" + windows[i] + "Window");
			Frames(30);
			Assert.False(Shown(clones[i] + "(Clone)"));
		}
	}

	[Fact]
	public void AboutWindowScrollsTheCreditsClosesAndGoesBackToViewOne()
	{
		Level(1);
		UIManager.GetInstance().ShowView(3);
		Window.ShowAboutWindow();
		Frames(30);
		Assert.Equal(new Vector3(0, 0, -62).ToString(), Position("AboutWindow(Clone)").ToString());
		Find("AutoScrollLabel").SendMessage("ScrollFromStart");
		Frames(60);
		// After 60 frames of scrolling the panel has moved up 20 while its clip range moved down
		// 20, so the two offsets cancel and the same area stays visible.
		Assert.Equal(20f, Position("CreditsPanel").y, 3);
		Assert.Equal(-20f, Find("CreditsPanel").GetComponent<UIPanel>().clipRange.y, 3);
		Click("AboutCloseButon");
		Frames(1);
		Assert.False(Shown("AboutWindow(Clone)"));
		// Back leaves View3 and returns to View1.
		Click("AboutBackButton");
		Assert.True(Shown("View1"));
		Assert.False(Shown("View3"));
	}

	[Fact]
	public void PurchaseWindowsShowTheirPricesAndDoNotStack()
	{
		Level(1);
		// Scene.Click has nothing to send to if no object has the name, so this needs GetCoinsNO
		// to exist right after the level loads.
		Click("GetCoinsNO");
		Window.PurchaseLife();
		Frames(1);
		Assert.True(Shown("LifePurchaseWindow(Clone)"));
		// YES on the life window closes it and opens the diamond window in its place.
		Click("GetCoinsYES");
		Frames(1);
		Assert.False(Shown("LifePurchaseWindow(Clone)"));
		Assert.True(Shown("PurchaseDiamondsWindow(Clone)"));
		Window.PurchaseDiamondsClose();
		Click("AddCoinsButton");
		Window.PurchaseCoins();
		Frames(30);
		Assert.True(Shown("PurchaseDiamondsWindow(Clone)"));
		// The coins window rests at z -70 in front while the diamond window is still shown.
		Assert.Equal(-70f, Position("PurchaseCoinsWindow(Clone)").z);

		// Boost 3 shows PropItem3 for 36 and boost 2 below shows PropItem2 for 24.
		Window.ShowBoostPurchaseWindow(3);
		Frames(1);
		Assert.Equal("PropItem3", Sprite("boostIcon"));
		Assert.Equal("36", Text("price-Label"));
		Window.CloseBoostPurchaseWindow();
		Frames(30);
		Assert.False(Shown("BoostPurchase(Clone)"));

		// Argument 4 shows sprite props3, the English description and a price of 180.
		Window.ShowPurchaseBooster(4);
		Frames(1);
		Assert.Equal("props3", Sprite("boostIcon"));
		Assert.Equal("Increase all fruits' output by one.", Text("descLabel"));
		Assert.Equal("Buy For 180", Text("ButtonTextLabel"));
		Window.ClosePurchaseBooster();
		Frames(1);

		Window.ShowBuyBoosterWindow(2);
		Frames(1);
		Assert.Equal("PropItem2", Sprite("boostIcon"));
		Assert.Equal("24", Text("price-Label"));
	}

	[Fact]
	public void RewardWindowsShowTheirBonus()
	{
		Level(1);
		// With these arguments the life bonus shows its heart sprite, "+ 2" and the Spin Bonus
		// title.
		Window.ShowBonusFlashWindow(MessageWindow.BONUS_TYPE_LIFE, 2, true);
		Frames(1);
		Assert.Equal("PopWindowLifeHeart", Sprite("bonusIcon"));
		Assert.Equal("+ 2", Text("bonusAmount"));
		Assert.Equal("Spin Bonus", Text("TitleLabel"));
		Window.CloseBonusFlashWindow();
		Window.ShowChristmasPurchaseSplashWindow(500);
		Frames(1);
		Assert.Equal("+500", Text("AmtLabel"));
		// Each window in the list is opened and closed in turn; the MessageWindow must end with
		// one child.
		foreach (string name in new[] { "DailySpin", "FirstPurchase", "FirstPurchaseSplash", "ChristmasPurchase" })
		{
			Window.gameObject.SendMessage("Show" + name + "Window");
			Frames(30);
			Window.gameObject.SendMessage("Close" + name + "Window");
			Frames(1);
		}
		Assert.Equal(1, Window.transform.childCount);
	}

	[Fact]
	public void DailyBonusPanelScrollsOnlyPastItemNine()
	{
		Level(1);
		Window.ShowDailyBonusWindow();
		Frames(1);
		Assert.Equal(0f, Position("bonusPanel").y);
		Window.CloseDailyBonusWindow();
		Frames(1);
		// Ten days in a run with the last claim yesterday moves the panel 275 up and its clip
		// range 275 down, while a fresh start leaves the panel at 0.
		PlayerPrefs.SetInt(DailyBonusManager.DAILY_BONUS_DAYS, 10);
		PlayerPrefs.SetString(DailyBonusManager.DAILY_BONUS_LAST_DAY, System.DateTime.Today.AddDays(-1).ToString(CultureInfo.InvariantCulture));
		Window.ShowDailyBonusWindow();
		Frames(1);
		Assert.Equal(275f, Position("bonusPanel").y);
		Assert.Equal(-275f, Find("bonusPanel").GetComponent<UIPanel>().clipRange.y);
	}

	[Fact]
	public void DailyBonusItemFollowsTheRunOfDays()
	{
		Level(1);
		// Asking twice on a fresh start gives item 0 both times, so reading does not advance the
		// run. Yesterday as last day gives item 1; two days back breaks the run and gives 0 again.
		Assert.Equal(0, DailyBonusManager.GetInstance().GetNextUnCheckedItem());
		Assert.Equal(0, DailyBonusManager.GetInstance().GetNextUnCheckedItem());
		PlayerPrefs.SetString(DailyBonusManager.DAILY_BONUS_LAST_DAY, System.DateTime.Today.AddDays(-1).ToString(CultureInfo.InvariantCulture));
		Assert.Equal(1, DailyBonusManager.GetInstance().GetNextUnCheckedItem());
		PlayerPrefs.SetString(DailyBonusManager.DAILY_BONUS_LAST_DAY, System.DateTime.Today.AddDays(-2).ToString(CultureInfo.InvariantCulture));
		Assert.Equal(0, DailyBonusManager.GetInstance().GetNextUnCheckedItem());
	}

	[Fact]
	public void LimitOfferWindowOpensOnlyWhileTheOfferRuns()
	{
		Level(1);
		// With no running offer the show call opens nothing; after EnalbeOfferWithIndex(1) it
		// opens and sets OfferNotifyed.
		Window.ShowLimitOfferWindow();
		Frames(1);
		Assert.False(Shown("LimitOfferWindow(Clone)"));
		LimitTimeProductManager.GetInstance().EnalbeOfferWithIndex(1);
		Frames(1);
		Window.ShowLimitOfferWindow();
		Frames(1);
		Assert.True(Shown("LimitOfferWindow(Clone)"));
		Assert.True(LimitTimeProductManager.GetInstance().OfferNotifyed);
	}

	[Fact]
	public void PauseWindowPausesTheRoundAndGivingUpOpensTheFailedWindow()
	{
		Level(1);
		Window.ShowPauseWindow();
		// Pausing happens inside the show call, before any frame runs.
		Assert.True(GameEngine.GetInstance().Paused);
		Frames(30);
		Window.ClosePauseWindow();
		Frames(1);
		Assert.False(GameEngine.GetInstance().Paused);
		Assert.False(Shown("PauseWindow(Clone)"));

		Window.ShowPauseWindow();
		Window.ShowMessage("", "give up?", MessageWindow.MESSAGE_WINDOW_GIVE_UP_GAME);
		Frames(1);
		// OK on give-up must unpause, close the pause window and slide the failed window to y 0.
		Click("MessageOKButton");
		Frames(30);
		Assert.False(GameEngine.GetInstance().Paused);
		Assert.False(Shown("PauseWindow(Clone)"));
		Assert.Equal(0f, Position("StageFailedWindow(Clone)").y);
	}

	[Fact]
	public void StageFailedWaitsForMovesAndTheFirstFailureBannerComesOnce()
	{
		Level(1);
		StageManager.GetInstance().LoadStage(5);
		// Stage 5 still has moves, so StageFailed opens nothing until StageMoves is set to 0.
		Window.StageFailed();
		Frames(1);
		Assert.False(Shown("StageFailedWindow(Clone)"));
		StageManager.GetInstance().StageMoves = 0;
		Window.StageFailed();
		Frames(30);
		Assert.True(Shown("StageFailedWindow(Clone)"));
		Assert.Contains("第一个小时", Text("message"));
		// Within the first hour a failure costs no life, so lives stay at MAX_LIFE.
		Assert.Equal(LifeManager.MAX_LIFE, LifeManager.GetInstance().Lives);

		Window.StageFailedClose();
		Window.CloseTrainingBanner();
		Window.ShowOutMovesWindow();
		// While the out-of-moves window is open, StageFailed(true) waits; after it closes the
		// failed window appears and the training window is gone.
		Window.StageFailed(true);
		Frames(1);
		Assert.False(Shown("StageFailedWindow(Clone)"));
		Window.CloseOutMovesWindow();
		Window.StageFailed(true);
		Frames(30);
		Assert.True(Shown("StageFailedWindow(Clone)"));
		Assert.False(Shown("TrainingWindowEx(Clone)"));
	}

	[Fact]
	public void LivesAreSpentOnlyAfterTheFirstHourAndWithoutUnlimitedLives()
	{
		Level(1);
		// With the first play 2 hours back, lives go 5 to 4 on the first failure and 4 to 3 on the
		// second; after the ULIFE purchase a third failure keeps 3, and filling brings 5.
		PlayerPrefs.SetString(LifeManager.FIRST_PLAY_TIME_RECORD, System.DateTime.Now.AddHours(-2).ToString(CultureInfo.InvariantCulture));
		LifeManager.GetInstance().NotifyStageFailed();
		Assert.Equal(4, LifeManager.GetInstance().Lives);
		Assert.True(LifeManager.GetInstance().IsFirstFailling());
		LifeManager.GetInstance().NotifyStageFailed();
		Assert.False(LifeManager.GetInstance().IsFirstFailling());
		GameEngine.GetInstance().PurchaseCorns("ULIFE");
		LifeManager.GetInstance().NotifyStageFailed();
		Assert.Equal(3, LifeManager.GetInstance().Lives);
		LifeManager.GetInstance().AddLifeToFull();
		Assert.Equal(5, LifeManager.GetInstance().Lives);
	}

	[Fact]
	public void SplashTimeBannerClosesByItselfAndStartsSplashTime()
	{
		Level(1);
		Window.ShowSplashTimeBanner();
		// At 80 frames the banner is at rest and splash time has not begun; by 120 frames the
		// banner is gone and splash time is on.
		Frames(80);
		Assert.Equal(0f, Position("SplashTimeBanner(Clone)").y);
		Assert.False(GameEngine.GetInstance().SplashTime);
		Frames(40);
		Assert.False(Shown("SplashTimeBanner(Clone)"));
		Assert.True(GameEngine.GetInstance().SplashTime);
	}

	[Fact]
	public void FriendRequestConfirmGivesTheFriendALifeAndKeepsTheLastMessage()
	{
		Level(1);
		AddFriend("f1", "Amy", 9);
		FacebookLeaderboardPannel.GetInstance().NotifyLoginButtonClicked();
		FB.requests.Clear();
		// With no name given, the name comes from the friend list by id, and the picture falls
		// back to the default material.
		Window.ShowFriendAppRequest("f1", null, "Amy 需要生命", MessageWindow.FRIEND_APP_REQUEST_TYPE_LIFE);
		Frames(1);
		Assert.Equal("Amy", Text("FriendName-Label"));
		Assert.Equal("Amy 需要生命", Text("Message-Label"));
		Assert.Equal(FacebookPlayer.GetInstance()._playerMDefault, Find("FriendProfile-Texture").GetComponent<UITexture>().material);
		// Confirming sends exactly one request in FB.requests, beginning with the friend id.
		Window.ConfirmFriendAppRequest();
		Assert.Single(FB.requests);
		Assert.StartsWith("f1: ", FB.requests[0]);

		Window.CloseFriendAppRequest();
		// A null message keeps the last text shown, the picture's texture is named after the id,
		// and confirming this type sends no second request.
		Window.ShowFriendAppRequest("f1", "Amy", null, MessageWindow.FRIEND_APP_REQUEST_TYPE_LIFE_CONFIRM);
		Frames(1);
		Assert.Equal("Amy 需要生命", Text("Message-Label"));
		Assert.Equal("f1", Find("FriendProfile-Texture").GetComponent<UITexture>().material.mainTexture.name);
		Window.ConfirmFriendAppRequest();
		Assert.Single(FB.requests);
	}
}
