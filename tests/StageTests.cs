/*
 * Starts stages through GameEngine.GameStart and follows what opens them: the tutorial window, the
 * stage target banner that closes by itself, the bottom bar sliding in and the game-over screens.
 * StartStage sets the saved stage on UserManager before starting, since the engine starts whatever
 * stage is stored there, then runs one frame so the first window is in place. Windows animate over
 * many frames, so the tests step fixed frame counts between actions.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class StageTests
{
	static void StartStage(int stage)
	{
		UserManager.GetInstance().Stage = stage;
		GameEngine.GetInstance().GameStart();
		Frames(1);
	}

	[Fact]
	public void TutorialComesFirstThenTheTargetBannerClosesByItselfAndBringsTheBottomBar()
	{
		Level(1);
		StartStage(1);
		Assert.Equal("交换美味糖果来匹配三消！", Text("message"));
		Assert.Equal(new Vector3(41, -38, -66).ToString(), Position("TrainingWindow(Clone)").ToString());
		// The stage 1 tutorial covers the board at [0,0] but leaves the hinted cells around [3,3]
		// open, and the target banner waits until the tutorial banner is closed.
		bool[,] covered = GameEngine.GetInstance().coveredCubes;
		Assert.True(covered[0, 0]);
		Assert.False(covered[2, 3] || covered[3, 3] || covered[3, 4] || covered[3, 5]);
		Assert.Equal(new[] { 3, 3, 2, 3 }, GameHint.GetInstance().HintCells);
		Assert.True(Window.IsStageTrained(1));
		Assert.False(Shown("StageTargetBanner(Clone)"));

		Window.CloseTrainingBanner();
		// Frame trace: 30 frames after closing, the target banner shows the gather text with 20
		// moves; at 170 it has closed by itself; at 240 the bottom bar has settled at y -965.
		Frames(30);
		Assert.Equal("收集以下数量的美味糖果来完成当前关卡\n你有 20 步", Text("Label"));
		Assert.True(Shown("gather"));
		Assert.False(Shown("boss"));
		Frames(140);
		Assert.False(Shown("StageTargetBanner(Clone)"));
		Frames(70);
		Assert.Equal(-965f, Bar.transform.localPosition.y);

		// The next tutorial step also uncovers the board, so [0,0] is no longer covered.
		Window.CheckNextTrainingStep();
		Frames(1);
		Assert.Equal("干得好，继续收集需要的美味糖果来完成这个关卡！", Text("message"));
		Assert.False(GameEngine.GetInstance().coveredCubes[0, 0]);
	}

	[Fact]
	public void StageTwoTutorialHasTwoFollowUpSteps()
	{
		Level(1);
		StartStage(2);
		Window.CloseTrainingBanner();
		// Stage 2 needs two extra close-and-step rounds before the training banner stays shut.
		Window.CheckNextTrainingStep();
		Frames(1);
		Assert.Equal("匹配魔力糖果来引爆它！", Text("message"));
		Assert.Equal(new[] { 2, 3, 1, 3 }, GameHint.GetInstance().HintCells);
		Window.CloseTrainingBanner();
		Window.CheckNextTrainingStep();
		Frames(1);
		Assert.StartsWith("干得好", Text("message"));
		Window.CloseTrainingBanner();
		Window.CheckNextTrainingStep();
		Frames(1);
		Assert.False(Window.IsShowTrainingBanner());
	}

	[Fact]
	public void BossStageShowsTheBossBannerAfterItsTutorial()
	{
		Level(1);
		StartStage(13);
		// The boss stage uses the TrainingWindowEx prefab at a different position, and its banner
		// shows the boss part instead of the gather part.
		Assert.Equal(new Vector3(0, 20, -66).ToString(), Position("TrainingWindowEx(Clone)").ToString());
		Window.CloseTrainingBanner();
		Frames(1);
		Assert.Equal("击败萌萌哒小Boss", Text("Label"));
		Assert.True(Shown("boss"));
		Assert.False(Shown("gather"));
	}

	[Fact]
	public void StageFortyEightTutorialIsShownOnceAndTheBannerFollows()
	{
		Level(1);
		// The stage 48 tutorial is up right after start and gone for good after one close, which
		// brings the target banner.
		StartStage(48);
		Assert.True(Window.IsShowTrainingBanner());
		Window.CloseTrainingBanner();
		Frames(1);
		Assert.False(Window.IsShowTrainingBanner());
		Assert.True(Shown("StageTargetBanner(Clone)"));
	}

	[Fact]
	public void GatherTextLeavesOutMovesWhenThereAreNone()
	{
		Level(1);
		UserManager.GetInstance().Stage = 5;
		StageManager.GetInstance().LoadStage(5);
		// With zero moves the gather text ends before the moves line.
		StageManager.GetInstance().StageMoves = 0;
		Window.ShowStageTargetBanner();
		Frames(1);
		Assert.Equal("收集以下数量的美味糖果来完成当前关卡", Text("Label"));
	}

	[Fact]
	public void StageBannerBringsTheBoosterHintOnItsUnlockStage()
	{
		Level(1);
		StartStage(4);
		// On stage 4, 250 frames after start the banner has given way to the booster hint, placed
		// at a fixed spot, with cObjs moved to x 115.
		Frames(250);
		Assert.Equal("点击新道具“勺子”来使用", Text("message"));
		Assert.Equal(new Vector3(-195, -303, -61).ToString(), Position("BoostTraining(Clone)").ToString());
		Assert.Equal(115f, Position("cObjs").x);
		Assert.True(Bar.IsBoostHintted(1));
	}

	[Fact]
	public void GameOverBackShowsTheLeaderboardAndReplayStartsTheStageAgain()
	{
		Level(1);
		StartStage(5);
		Frames(250);
		// The friend is added before the login click so the leaderboard reads it: Amy at stage 9
		// ranks above the player at stage 5.
		AddFriend("f1", "Amy", 9);
		FacebookLeaderboardPannel.GetInstance().NotifyLoginButtonClicked();
		Click("GameOverBackButton");
		Frames(70);
		Assert.True(Shown("View11"));
		Assert.False(Shown("View1"));
		Assert.Equal(-1250f, Bar.transform.localPosition.y);
		Transform board = Find("GameOverLeaderPanel").transform;
		Assert.Equal("1. Amy  第9关", board.GetChild(0).GetComponent<UILabel>().text);
		Assert.Equal("2. 我  第5关", board.GetChild(1).GetComponent<UILabel>().text);
		AudioSource music = Find("MusicManager").GetComponent<AudioSource>();
		Assert.Equal("bgm3", music.clip.name);
		Assert.True(music.loop && music.isPlaying);

		// A score of 50 is set before replay so the reset to 0 can be seen.
		GameView.GetInstance().Score = 50;
		UIManager.GetInstance().ShowView(1);
		Click("GameOverReplayButton");
		Frames(1);
		Assert.Equal(0, GameView.GetInstance().Score);
		Assert.True(Shown("StageTargetBanner(Clone)"));
	}
}
