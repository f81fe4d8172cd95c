// The engine's part of the game: the two levels the scenes would hold, built from the scripts
// and blank placeholder prefabs (no art).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Fills the engine's level slots with the two scene builders; Program.Main calls this before
/// Host.LoadLevel(0), so it has to run before any level is loaded.
/// </summary>
public static class Levels
{
	/// <summary>The level's prefabs by name, e.g. the cube disappear animation, which the match engine (not here) instantiates.</summary>
	public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

	public static void Register()
	{
		Host.levels[0] = BuildLevel0;
		Host.levels[1] = BuildLevel1;
	}

	/// <summary>
	/// Creates the object and hangs it under parent when one is given, otherwise as a root. It puts
	/// it at the parent's origin and adds the component types in the order given.
	/// </summary>
	static GameObject Make(string name, GameObject parent, params Type[] types)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(0, 0, 0);
		foreach (Type t in types) go.AddComponent(t);
		return go;
	}

	static T Add<T>(GameObject parent, string name = null) where T : Component
	{
		// The object is named after the component type unless a name is passed, e.g.
		// Add<UIManager>(null) makes a root called UIManager.
		return Make(name ?? typeof(T).Name, parent, typeof(T)).GetComponent<T>();
	}

	static GameObject Prefab(string name, params Type[] types)
	{
		// Registers the object in prefabs under its name, where Program's spawn command looks it
		// up. A second prefab with the same name replaces the first entry.
		GameObject go = Host.Prefab(new GameObject(name));
		prefabs[name] = go;
		foreach (Type t in types) go.AddComponent(t);
		return go;
	}

	/// <summary>Fills each GameObject field of a script with a blank prefab named after it (messageWindowPrefab: MessageWindow).</summary>
	static void Prefabs(MonoBehaviour owner)
	{
		// Only public fields are listed. Every "Prefab" in the field name is removed and the first
		// letter is raised, and a value already in the field is replaced. A field name must keep
		// at least one character once "Prefab" is removed.
		foreach (FieldInfo f in owner.GetType().GetFields())
		{
			if (f.FieldType != typeof(GameObject)) continue;
			string name = f.Name.Replace("Prefab", "");
			f.SetValue(owner, Prefab(char.ToUpper(name[0]) + name.Substring(1)));
		}
	}

	public static void BuildLevel0()
	{
		FireLogo logo = Add<FireLogo>(null);
		// The dot prefab carries DotMoveTo and a particle emitter whose emission is set from 20 to
		// 40.
		logo.logoDotPrefab = Prefab("LogoDot", typeof(DotMoveTo), typeof(ParticleEmitter));
		ParticleEmitter emitter = logo.logoDotPrefab.GetComponent<ParticleEmitter>();
		emitter.minEmission = 20;
		emitter.maxEmission = 40;
	}

	public static void BuildLevel1()
	{
		Make("Main Camera", null);
		MessageWindow window = Add<MessageWindow>(null);
		// Must come before the lines below, which hang children on the window's prefab fields;
		// while those fields are still null, the children would be made as roots instead.
		Prefabs(window);
		Add<UILabel>(window.messageWindowPrefab, "Message-Label");
		Add<MessageOKButton>(window.messageWindowPrefab);
		Add<MessageNOButton>(window.messageWindowPrefab);
		Add<UILabel>(window.warningWindowPrefab, "Message-Label");
		Add<MessageOKButton>(window.warningWindowPrefab);
		Add<AboutCloseButon>(window.aboutWindowPrefab);
		UIPanel credits = Add<UIPanel>(window.aboutWindowPrefab, "CreditsPanel");
		credits.clipRange = new Vector4(0, 0, 560, 700);
		UILabel creditsLabel = Add<UILabel>(credits.gameObject, "AutoScrollLabel");
		creditsLabel.text = "Credits";
		creditsLabel.gameObject.AddComponent<AutoScrollLabel>();
		Add<UISprite>(window.boostPurchasePrefab, "boostIcon");
		Add<UILabel>(window.boostPurchasePrefab, "price-Label");
		Add<UILabel>(window.trainingWindowPrefab, "message");
		Add<UILabel>(window.trainingWindowExPrefab, "message");
		// The banner script sits on the prefab itself, and its boss and gather children are the
		// two objects that ShowBoss and ShowGather switch between.
		StageTargetGatherObj target = window.stageTargetBannerPrefab.AddComponent<StageTargetGatherObj>();
		Add<UILabel>(window.stageTargetBannerPrefab, "Label");
		target.bossObj = Make("boss", window.stageTargetBannerPrefab);
		target.gatherObj = Make("gather", window.stageTargetBannerPrefab);
		Add<UILabel>(window.friendAppRequestWindowPrefab, "FriendName-Label");
		Add<UILabel>(window.friendAppRequestWindowPrefab, "Message-Label");
		Add<UITexture>(window.friendAppRequestWindowPrefab, "FriendProfile-Texture");
		Add<UISprite>(window.purchaseBoosterWindowPrefab, "boostIcon");
		Add<UILabel>(window.purchaseBoosterWindowPrefab, "descLabel");
		Add<UILabel>(window.purchaseBoosterWindowPrefab, "ButtonTextLabel");
		Add<UILabel>(window.christmasPurchaseFlashWindowPrefab, "AmtLabel");
		Add<UISprite>(window.bonusFlashWindowPrefab, "bonusIcon");
		Add<UILabel>(window.bonusFlashWindowPrefab, "bonusAmount");
		Add<UILabel>(window.bonusFlashWindowPrefab, "TitleLabel").text = "Bonus";
		Add<UIPanel>(window.dailyBonusWindowPrefab, "bonusPanel").clipRange = new Vector4(0, 0, 560, 550);
		Add<UILabel>(window.boostUnlockMessagePrefab, "Message-Label");
		Add<UISprite>(window.boostUnlockMessagePrefab, "propIcon");
		// This label sits one level deeper, under cObjs, unlike the other windows' message labels.
		Add<UILabel>(Make("cObjs", window.boostTrainingPrefab), "message");
		// SetBoosterIndex writes into boostIcon and priceLabel, so both are wired here.
		JMBuyBoosterWindow buy = window.buyBoosterWindowPrefab.AddComponent<JMBuyBoosterWindow>();
		buy.boostIcon = Add<UISprite>(window.buyBoosterWindowPrefab, "boostIcon");
		buy.priceLabel = Add<UILabel>(window.buyBoosterWindowPrefab, "price-Label");

		UIManager ui = Add<UIManager>(null);
		// Makes twelve views, View0 to View11. UIManager.Start later leaves only View1 active, so
		// the game-over panel in View1 stays visible and the leaderboard in View11 starts hidden.
		ui.views = new GameObject[12];
		for (int i = 0; i < ui.views.Length; i++) ui.views[i] = Make("View" + i, ui.gameObject);
		// Rows need a UILabel, because ConstructLeaderBoard reads one from each copy.
		Add<GameOverLeaderPanel>(ui.views[11]).rowPrefab = Prefab("LeaderRow", typeof(UILabel));
		GameObject gameOver = Make("GameOverPanel", ui.views[1]);
		Add<GameOverBackButton>(gameOver);
		Add<GameOverReplayButton>(gameOver);
		Add<AboutBackButton>(null);
		Add<AddCoinsButton>(null);
		Add<GameHelpButton>(null);
		Add<GetCoinsYES>(null);
		Add<GetCoinsNO>(null);

		BoostPanel boost = Add<BoostPanel>(null);
		UISprite[] switches = new UISprite[4];
		for (int i = 0; i < 4; i++)
		{
			// Switches are named Switch1 to Switch4, and their SwitchClick index is 1-based while
			// the array is 0-based, so switches[0] gets index 1.
			switches[i] = Add<UISprite>(boost.gameObject, "Switch" + (i + 1));
			switches[i].gameObject.AddComponent<SwitchClick>().index = i + 1;
		}
		boost.switch1 = switches[0];
		boost.switch2 = switches[1];
		boost.switch3 = switches[2];
		boost.switch4 = switches[3];
		boost.totalPriceLabel = Add<UILabel>(boost.gameObject, "TotalPrice-Label");

		GameBottomBannerView bar = Add<GameBottomBannerView>(null);
		bar.transform.localPosition = new Vector3(0, -1250, 0);
		bar.boosterScripts = new KingBoosterItemScript[5];
		for (int i = 0; i < 5; i++)
		{
			KingBoosterItemScript item = Add<KingBoosterItemScript>(bar.gameObject, "Booster" + (i + 1));
			// Buttons sit 115 apart starting at x = -195: -195, -80, 35, 150, 265.
			item.transform.localPosition = new Vector3(-195 + 115 * i, 0, 0);
			item.index = i + 1;
			item.selectedObj = Make("Selected", item.gameObject);
			// Selection marks start hidden, while the Lock child stays active, as new objects are,
			// until SetLock(false).
			item.selectedObj.active = false;
			item.numberLabel = Add<UILabel>(item.gameObject, "Number-Label");
			item.lockObj = Make("Lock", item.gameObject);
			bar.boosterScripts[i] = item;
		}
		bar.boosterBulletPrefab = Prefab("BoosterBullet", typeof(UISprite), typeof(BoosterBulletScript));
		Add<GameTopBannerView>(null).gatherStarPrefab = Prefab("GatherStar", typeof(UISprite));

		Add<UILabel>(Make("GameClock", null, typeof(UISlider), typeof(GameClock)), "Label");
		Make("GameMessage", null, typeof(UILabel), typeof(GameMessage));
		Make("GameScore", null, typeof(UILabel), typeof(GameScore));
		// No field holds this prefab, so it is reached only by name through prefabs.
		Prefab("CubeDisappear", typeof(UISprite), typeof(GameCubeDisappearAnimScript));
		LimitTimeProductManager offer = Add<LimitTimeProductManager>(null);
		offer.iconObj = Make("LimitOfferIcon", offer.gameObject);
		offer.timeLabel = Add<UILabel>(offer.iconObj, "LimitTime-Label");
		Add<ShareManager>(null);
		// SkillManager's GameObject fields are filled the same way as MessageWindow's.
		Prefabs(Add<SkillManager>(null));
		Add<TrainingManager>(null);
		Add<MyGoogleIABEventListener>(null);
		Add<GoogleIABInit>(null);

		GameEngine engine = Add<GameEngine>(null);
		engine.gameBackgroundParticle = Make("GameBackgroundParticle", engine.gameObject, typeof(ParticleEmitter));
		// Stays hidden until GameEngine.ShowGameBackgroundParticle.
		engine.gameBackgroundParticle.active = false;
		Add<GameView>(null);
		Add<GameHint>(null);
		Add<MyUIRoot>(null);
		// The AudioSource shares the object because MusicManager.Start fetches it with
		// GetComponent.
		MusicManager music = Make("MusicManager", null, typeof(AudioSource), typeof(MusicManager)).GetComponent<MusicManager>();
		music.soundClips = Clips("se", 20);
		// Gives 20 sound clips, se0 to se19, and 4 music clips, bgm0 to bgm3, so PlaySE takes
		// indexes 0 to 19 and PlayBGM 0 to 3.
		music.bgmClips = Clips("bgm", 4);
		Add<FacebookPlayer>(null)._playerMDefault = new Material(Shader.Find("Unlit/Transparent Colored"));
		Add<FacebookLeaderboardPannel>(null);
	}

	static AudioClip[] Clips(string prefix, int count)
	{
		// Makes empty clips named prefix plus index, e.g. Clips("bgm", 4) gives bgm0 to bgm3; a
		// count of 0 gives an empty array.
		AudioClip[] clips = new AudioClip[count];
		for (int i = 0; i < count; i++)
		{
			clips[i] = new AudioClip();
			clips[i].name = prefix + i;
		}
		return clips;
	}
}
