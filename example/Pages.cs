// The editor's part: the pages (scenes) and prefabs as the editor would hold them, with blank
// placeholder art, and the 40 level layouts that LevelManager indexes.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder makes a page's objects in code and fills the components' fields directly, using Set
/// for fields reached by name through reflection. The builders share only sSlot, which
/// BuildGamePage resets, so button placement restarts on every game page.
/// </summary>
public static class Pages
{
	/// <summary>
	/// Read only while BuildLoadingPage runs, so a new value reaches the next loading-page build
	/// and not a handler already made.
	/// </summary>
	public static string sPromotionListUrl = "http://promotion.local/apps.json";
	/// <summary>
	/// The next free button slot; Button takes it and advances it, so a button's place depends on
	/// how many buttons its page built before it.
	/// </summary>
	static int sSlot;

	public static void Register()
	{
		// The three game pages share BuildGamePage and differ only by page name, game state and
		// Firebase state.
		Player.RegisterPage("LoadingPage", BuildLoadingPage);
		Player.RegisterPage("StartPage", () => BuildGamePage("StartPage", GameSceneHandler.eGameStates.NormalMode, FirebaseHandler.eFireBaseStates.MelvinorMainMenu));
		Player.RegisterPage("PracticePage", () => BuildGamePage("PracticePage", GameSceneHandler.eGameStates.NormalMode, null));
		Player.RegisterPage("FentanorPage", () => BuildGamePage("FentanorPage", GameSceneHandler.eGameStates.M_Sports_Mode, FirebaseHandler.eFireBaseStates.FentanorMainMenu));
	}

	// ---- helpers -------------------------------------------------------------------------------

	static GameObject Make(string name, GameObject parent = null, string tag = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		if (tag != null) go.tag = tag;
		// SetActive comes after parenting and tagging; an object made with active false stays out
		// of activeInHierarchy checks such as GetItems and the input lookups, and so does
		// everything placed under it.
		go.SetActive(active);
		return go;
	}

	static GameObject Prefab(string name) { return Player.Prefab(Make(name)); }

	static void Set(object target, string field, object value)
	{
		// GetField returns null when the type has no instance field of that name, so SetValue then
		// throws a NullReferenceException; a value of the wrong type makes SetValue throw an
		// ArgumentException.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}

	/// <summary>
	/// Placeholder art is a 1x1 texture carrying only a name, which is what Look prints beside a
	/// picture, so pictures are told apart by name alone.
	/// </summary>
	static Texture2D Art(string name) { return new Texture2D(1, 1) { name = name }; }

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static GameObject Place(GameObject go, float x, float y, bool anims)
	{
		// Every placed element gets z of 1. Its x and y act as fractions of the screen, since a
		// tap multiplies them by the screen's width and height.
		go.transform.position = new Vector3(x, y, 1f);
		if (anims)
		{
			// The entry animation ends at the spot just set and the exit one 2 units higher: for a
			// picture at (0.5, 0.9, 1), the exit ends at (0.5, 2.9, 1), far above a screen
			// measured in fractions.
			go.AddComponent<MenuItemEntryAnim>()._EndPos = go.transform.position;
			go.AddComponent<MenuItemExitAnim>()._EndPos = go.transform.position + new Vector3(0f, 2f, 0f);
		}
		return go;
	}

	static GameObject Text(string name, GameObject parent, string text, float x, float y, bool anims = true)
	{
		// Text made with anims false (RoundsCount, Clock, DeltaTime) gets no entry or exit
		// animation of its own.
		GameObject go = Place(Make(name, parent), x, y, anims);
		go.AddComponent<GUIText>().text = text;
		return go;
	}

	static GameObject Picture(string name, GameObject parent, float x, float y, bool active = true)
	{
		// The active flag is applied in Make before Place, so an inactive picture still gets its
		// animations and texture.
		GameObject go = Place(Make(name, parent, null, active), x, y, true);
		go.AddComponent<GUITexture>().texture = Art(name);
		return go;
	}

	/// <summary>A screen button, each at a place of its own on the page so that no two overlap.</summary>
	static GameObject Button(string name, GameObject parent, bool active = true)
	{
		int slot = sSlot++;
		// The slot modulo 9 picks the column, and the slot divided by 9, modulo 9, picks the row,
		// each running from 0.15 to 0.95 in steps of 0.1; slot 10 lands at (0.25, 0.25). Places
		// repeat only after 81 buttons, and a game page makes 34 buttons, or 32 on the tournament
		// page.
		GameObject go = Picture(name, parent, 0.15f + (slot % 9) * 0.1f, 0.15f + (slot / 9 % 9) * 0.1f, active);
		// GUIItemButton goes on the picture's own object, where IsTouched finds the GUIElement to
		// hit-test.
		go.AddComponent<GUIItemButton>();
		return go;
	}

	/// <summary>
	/// Screens are prefabs; the list keeps them in build order, and that order becomes a
	/// ScreenManager's _screens once the caller copies the list.
	/// </summary>
	static T MakeScreen<T>(string name, List<GameObject> screens) where T : Component
	{
		GameObject go = Prefab(name);
		screens.Add(go);
		return go.AddComponent<T>();
	}

	// ---- pages ---------------------------------------------------------------------------------

	static void BuildLoadingPage()
	{
		// AdsHandler must share this object, because ExternalInterfaceHandler.SendRequest gets it
		// with GetComponent on its own object before every request.
		GameObject bridge = Make("ExternalInterfaceHandler");
		bridge.AddComponent<AdsHandler>()._fAdsDisplayInterval = 0f;
		bridge.AddComponent<ExternalInterfaceHandler>();
		Make("GameSceneHandler").AddComponent<GameSceneHandler>();
		Make("LoadingGUIItemsManager").AddComponent<LoadingGUIItemsManager>();
		// GameLaunch belongs to the loading page; the Start and Fentanor pages make their own
		// FirebaseHandler with their own state.
		Make("FirebaseHandler").AddComponent<FirebaseHandler>()._eFireBaseStates = FirebaseHandler.eFireBaseStates.GameLaunch;

		GameObject popUp = Prefab("AppPromotionScreen");
		AppPromotionScreen promotion = popUp.AddComponent<AppPromotionScreen>();
		GameObject graphic = Make("FeatureGraphic", popUp);
		Set(promotion, "mPopUpImage", graphic.AddComponent<Image>());
		// Play and Close are UI Buttons rather than GUIItemButtons, and they are placed without
		// menu animations.
		Place(Make("Play", popUp), 0.5f, 0.2f, false).AddComponent<Button>().onClick = promotion.OnPlayApp;
		Place(Make("Close", popUp), 0.9f, 0.9f, false).AddComponent<Button>().onClick = promotion.OnClose;

		CrossPromotionAppsHandler handler = Make("CrossPromotionAppsHandler").AddComponent<CrossPromotionAppsHandler>();
		var url = new PlatformURL();
		Set(url, "mPlatformType", PlatformType.ANDROID);
		// Through the local proxy, a request for this URL is answered with data/apps.json, because
		// LocalNetwork keeps only the path's file name; with --offline, nothing answers.
		Set(url, "mURL", sPromotionListUrl);
		// The handler gets a single platform entry, for ANDROID.
		Set(handler, "mPlatformURLS", new List<PlatformURL> { url });
		Set(handler, "mPopUpScreen", popUp);
		Set(handler, "_IsDebugMode", true);
	}

	static void BuildGamePage(string page, GameSceneHandler.eGameStates state, FirebaseHandler.eFireBaseStates? firebase)
	{
		// The reset makes this page's first button take slot 0 at (0.15, 0.15), whatever pages
		// were built before.
		sSlot = 0;
		// Only FentanorPage counts as the tournament page: it loses two main-menu buttons, turns
		// off Back and gets a FentaNorHandler.
		bool tournament = page == "FentanorPage";
		Make("Main Camera", null, "MainCamera").AddComponent<Camera>();

		var popUpScreens = new List<GameObject>();
		GameObject popUpManager = Prefab("PopUpManager");
		popUpManager.AddComponent<ScreenManager>();
		BuildPopUps(popUpScreens);
		// The array is copied from the list once all six pop-ups exist, so a pop-up added to the
		// list later would not reach the manager.
		popUpManager.GetComponent<ScreenManager>()._screens = popUpScreens.ToArray();

		var screens = new List<GameObject>();
		BuildMainMenu(screens, popUpManager, tournament);
		MakeScreen<TutorialScreen>("TurorialScreen", screens);
		// Here screens[screens.Count - 1] is the tutorial screen just appended, since the
		// component MakeScreen returned was not kept.
		Text("Instructions", screens[screens.Count - 1], "Drag back from the ball to shoot", 0.5f, 0.7f);
		Button("Play", screens[screens.Count - 1]);
		BuildPlayArea(screens, popUpManager);
		ShopFromMainMenu shop = MakeScreen<ShopFromMainMenu>("ShopFromMainMenu", screens);
		Button("RemoveAds", shop.gameObject);
		Button("Back", shop.gameObject);
		AreYouSureScript sure = MakeScreen<AreYouSureScript>("AreYouSure", screens);
		Text("Question", sure.gameObject, "Are you sure?", 0.5f, 0.7f);
		Button("YES", sure.gameObject);
		Button("NO", sure.gameObject);
		DefaultScreen defaultScreen = MakeScreen<DefaultScreen>("DefaultScreen", screens);
		Picture("Logo", defaultScreen.gameObject, 0.5f, 0.6f);
		ScreenManager screenManager = Make("ScreenManager").AddComponent<ScreenManager>();
		// The order here is MainMenuScreen, TurorialScreen, PlayAreaMenuItemScreen,
		// ShopFromMainMenu, AreYouSure, DefaultScreen; the array is taken after the last of them.
		screenManager._screens = screens.ToArray();
		var cashPlayScreens = new List<GameObject>();
		// The cash-play promotion has a ScreenManager of its own holding this one screen, and
		// GameManager gets it as _CashPlayPopUpManager.
		CashPlayPromoItemManager cashPlay = MakeScreen<CashPlayPromoItemManager>("CashPlayPromo", cashPlayScreens);
		Button("Close", cashPlay.gameObject);
		Button("CashPlay", cashPlay.gameObject);
		ScreenManager cashPlayManager = Make("CashPlayPopUpManager").AddComponent<ScreenManager>();
		cashPlayManager._screens = cashPlayScreens.ToArray();

		GameObject levelManager = Prefab("LevelManagernew");
		// Levels builds a fresh 40-entry array for each game page.
		levelManager.AddComponent<LevelManager>()._lvlNo = Levels();
		levelManager.AddComponent<ScoreUpdates>();

		GameManager gameManager = Make("GameManager").AddComponent<GameManager>();
		gameManager.gameObject.AddComponent<AudioSource>();
		gameManager._mainScreenManager = screenManager;
		gameManager._levelManager = levelManager;
		gameManager._godefaultScreen = defaultScreen.gameObject;
		gameManager._CashPlayPopUpManager = cashPlayManager;
		gameManager._aMainMenu = Clip("mainmenu");
		gameManager._aOffice = Clip("office");
		gameManager._afarmland = Clip("farmland");

		GameSceneHandler scene = Make("GameSceneHandler").AddComponent<GameSceneHandler>();
		scene._eGameStates = state;
		scene._AdsEnable = true;
		// PracticePage passes null and so gets no FirebaseHandler.
		if (firebase != null)
		{
			Make("FirebaseHandler").AddComponent<FirebaseHandler>()._eFireBaseStates = firebase.Value;
		}
		if (tournament)
		{
			Make("FentaNorHandler").AddComponent<FentaNorHandler>();
		}
		SoundHandler sound = Make("SoundHandler").AddComponent<SoundHandler>();
		sound.gameObject.AddComponent<AudioSource>();
		var clips = new List<AudioClip>();
		// Eight named placeholder clips, kept in this order in _aClips.
		foreach (string name in new[] { "button", "star", "menuBtnAnim", "modetitle", "hit", "goodshot", "missed", "hittingFence" })
			clips.Add(Clip(name));
		sound._aClips = clips.ToArray();
		Make("GenerateRandomNumber").AddComponent<GenerateRandomNumber>();
		// Every page except PracticePage gets the five score tokens on the ground.
		BuildCourse(Make("CreateObstacle").AddComponent<CreateObstacle>(), page != "PracticePage");
	}

	static void BuildMainMenu(List<GameObject> screens, GameObject popUpManager, bool tournament)
	{
		MainMenuScreen menu = MakeScreen<MainMenuScreen>("MainMenuScreen", screens);
		GameObject go = menu.gameObject;
		menu._goPopUpManager = popUpManager;
		menu._goChipsCount = Text("ChipsCount", go, "0", 0.85f, 0.95f);
		menu._goTitleBG = Picture("TitleBG", go, 0.5f, 0.9f);
		menu._goCloud1 = Picture("MenuCloud1", go, 0.1f, 0.8f);
		menu._goCloud2 = Picture("MenuCloud2", go, 0.6f, 0.8f);
		menu._PlayBtn = Button("ExtraLife", go);
		Button("HoleInOne", go);
		Button("TimeTrials", go);
		// On the tournament page, ARCADE and TOURNAMENT are not built, so every later button takes
		// a slot two places earlier.
		if (!tournament)
		{
			Button("ARCADE", go);
			Button("TOURNAMENT", go);
		}
		menu._goSoundOn = Button("SoundOn", go);
		menu._goSoundOff = Button("SoundOff", go);
		menu._goAchevmentBtn = Button("Achievement", go);
		Set(menu, "_LeaderBoard", Button("Leaderboard", go));
		menu._BackButton = Button("Back", go);
		// On the tournament page, the disabled GUIItemButton makes IsTouched return false while
		// the Back picture stays visible, so a tap line still finds and touches it with no effect.
		menu._BackButton.GetComponent<GUIItemButton>().enabled = !tournament;
		menu.ShopBtn = Button("GoToShopBtn", go);
		Button("Settings", go);
		menu.SoundOn = Art("SoundOn");
		menu.SoundOff = Art("SoundOff");
		menu._PlayTexture = Art("Play");
	}

	static void BuildPlayArea(List<GameObject> screens, GameObject popUpManager)
	{
		playAreaMenuItem hud = MakeScreen<playAreaMenuItem>("PlayAreaMenuItemScreen", screens);
		GameObject go = hud.gameObject;
		hud._goPopUpManager = popUpManager;
		hud._goNoOfLives = Picture("Lives", go, 0.5f, 0.88f);
		// Nine Life pictures sit under Lives, 0.04 apart: i = 1 gives x 0.34 and i = 9 gives 0.66.
		for (int i = 1; i <= 9; i++)
			Picture("Life" + i, hud._goNoOfLives, 0.3f + i * 0.04f, 0.88f);
		hud._goCurrentScore = Text("CurrentScore", go, "0", 0.115f, 0.92f);
		hud._goBestScore = Text("BestScore", go, "0", 0.89f, 0.92f);
		hud._goNoOfRounds = Picture("Rounds", go, 0.5f, 0.94f);
		Text("RoundsCount", hud._goNoOfRounds, "0", 0.5f, 0.94f, false);
		hud._goTimer = Picture("Timer", go, 0.5f, 0.945f);
		GameObject clock = Text("Clock", hud._goTimer, "00 : 00", 0.5f, 0.945f, false);
		Timer timer = clock.AddComponent<Timer>();
		timer._GuiTextTimer = clock.GetComponent<GUIText>();
		timer._aTickSound = Clip("tick");
		clock.AddComponent<AudioSource>();
		// The skip picture starts inactive; unlike the screen buttons, it is a UI Button whose
		// onClick goes to the HUD's SkipButton.
		hud._goSkipBtn = Picture("skip", go, 67f / 768f, 67f / 1024f, false);
		hud._goSkipBtn.AddComponent<Button>().onClick = hud.SkipButton;
		hud._goWindVelocity = Text("WindVelocity", go, "0.0", 0.5f, 0.8f);
		hud._goWindDirection = Picture("WindDirection", go, 0.5f, 0.76f);
		hud._goBestScoreTxt = Text("BestScoreTxt", go, "BEST", 0.89f, 0.96f);
		hud._goBestScoreTimeBar = Picture("BestScoreBar", go, 0.5f, 0.945f);
		hud._goPauseBtn = Button("Pause", go);
		hud._goDeltaTimeIncrement = Text("DeltaTime", go, "+5", 0.5f, 0.5f, false);
		hud._tLeftArrow = Art("LeftArrow");
		hud._tRightArrow = Art("RightArrow");
		hud._tBestTimeBar = Art("BestTimeBar");
		hud._tBestScoreBar = Art("BestScoreBar");
		hud._tRoundInBlue = Art("RoundInBlue");
		hud._tRoundInRed = Art("RoundInRed");
		hud._tRoundInskyBlue = Art("RoundInskyBlue");
	}

	static void BuildPopUps(List<GameObject> screens)
	{
		// Two PausePopUp screens are built; the second, PausePopUpMspo, has only a Resume button.
		PausePopUp pause = MakeScreen<PausePopUp>("PausePopUp", screens);
		Button("Resume", pause.gameObject);
		Button("Home", pause.gameObject);
		Button("Resume", MakeScreen<PausePopUp>("PausePopUpMspo", screens).gameObject);

		GameOverScreen over = MakeScreen<GameOverScreen>("GameCompleteScreen", screens);
		GameObject go = over.gameObject;
		over._goBG = Picture("GameOverBG", go, 0.5f, 0.5f);
		over._goCurrentScore = Text("Score", go, "0", 0.3f, 0.62f);
		over._goBestScore = Text("Best", go, "0", 0.7f, 0.62f);
		over._goNoOfRounds = Text("RoundsPlayed", go, "0", 0.5f, 0.38f);
		over._goBestScoreStamp = Picture("BestScoreStamp", go, 0.7f, 0.7f);
		over._goBestTimeStamp = Picture("BestTimeStamp", go, 0.7f, 0.7f);
		// One Restart object serves as both _goRestartBtn and _PlayButton, so a change made
		// through either shows on the other.
		over._goRestartBtn = over._PlayButton = Button("Restart", go);
		over._goHomeBtn = Button("Home", go);
		over._btnRestart = over._goRestartBtn.GetComponent<GUIItemButton>();
		over._btnHome = over._goHomeBtn.GetComponent<GUIItemButton>();
		// CashPlay is built inactive but still takes a button slot.
		over._btnCashPlay = Button("CashPlay", go, false).GetComponent<GUIItemButton>();

		InGamePopUp inGame = MakeScreen<InGamePopUp>("InGamePopUp", screens);
		inGame._goBG = Picture("InGamePopUpBG", inGame.gameObject, 0.5f, 0.6f);
		inGame._tarrGoal = new[] { Art("Amazing"), Art("GreatPutt"), Art("GreatShot"), Art("Fantastic") };
		inGame._tarrMissed = new[] { Art("Missed"), Art("SoClose") };

		ShopInfoScreen shopInfo = MakeScreen<ShopInfoScreen>("ShopInfo", screens);
		Text("ShopText", shopInfo.gameObject, "Buy more?", 0.5f, 0.7f);
		Button("Buy", shopInfo.gameObject);
		Button("Close", shopInfo.gameObject);

		// The Settings pop-up's component is an OptOutManager, with sound buttons of its own apart
		// from the main menu's.
		OptOutManager settings = MakeScreen<OptOutManager>("Settings", screens);
		go = settings.gameObject;
		settings._OptOutOn = Button("OptOutOn", go);
		settings._OptOutoff = Button("OptOutOff", go);
		settings._goSoundOn = Button("SoundOn", go);
		settings._goSoundOff = Button("SoundOff", go);
		Button("Cancel", go);
		Button("PrivacyPolicy", go);
		settings.SoundOn = Art("SoundOn");
		settings.SoundOff = Art("SoundOff");
	}

	static void BuildCourse(CreateObstacle course, bool tokens)
	{
		course._tHoleinOne = Art("HoleinOne");
		course._tTimeTrials = Art("TimeTrials");
		course._tExtraLife = Art("ExtraLife");
		course._tGreenGrass = Art("GreenGrass");
		course._tBlueGrass = Art("BlueGrass");
		// Six grass materials, named Grass0 to Grass5.
		course._marrGrassMat = new Material[6];
		for (int i = 0; i < 6; i++) course._marrGrassMat[i] = new Material { name = "Grass" + i };
		course._goCube = Obstacle("Cube");
		course._goCylinder = Obstacle("Cylinder");
		course._goSphere = Obstacle("Sphere");

		GameObject star = Prefab("star");
		// The star prefab is tagged collectable, rotates and holds its collect effect as an
		// inactive child.
		star.tag = "collectable";
		star.AddComponent<MeshRenderer>();
		star.AddComponent<Collider>();
		Collectable collectable = star.AddComponent<Collectable>();
		collectable._RotateObject = true;
		collectable._goStarCollectEffect = Make("StarEffect", star, null, false);
		course._goCollectable1 = star;

		course._goPlayAreaBg = Prefab("PlayAreaBg");
		course._goPlayAreaBg.AddComponent<MeshRenderer>();

		GameObject ground = Prefab("Ground");
		Make("HoleIndicator", ground).AddComponent<MeshRenderer>();
		// The ground's children carry the tags a hit line names: hole, hitmissed and border, with
		// border on three objects; hit picks the last active object with the tag in scene order.
		Make("Hole", ground, "hole").AddComponent<Collider>();
		Make("hitmissed", ground, "hitmissed").AddComponent<Collider>();
		Make("Border", ground, "border").AddComponent<Collider>();
		Make("fenceExtraLife", ground, "border").AddComponent<Collider>();
		Make("fenceHoleInOne", ground, "border").AddComponent<Collider>();
		if (tokens)
		{
			// Tokens are named by their value and get no tag, so a hit line can't reach them; an
			// enter line finds them by name.
			foreach (string name in new[] { "10", "20", "30", "40", "50" })
			{
				GameObject token = Make(name, ground);
				token.AddComponent<Collider>();
				token.AddComponent<Collectable>();
			}
		}
		course._goPlayGround = ground;

		GameObject ball = Prefab("Ball");
		// Tagged Player; the input lines find the ball by the name Ball(Clone).
		ball.tag = "Player";
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<Collider>();
		ball.AddComponent<TrailRenderer>();
		BallMovement movement = ball.AddComponent<BallMovement>();
		movement._fSpeedFactor = 10f;
		movement._arrow = Prefab("Arrow");
		// The arrow gets three renderer parts, ArrowPart0 to ArrowPart2.
		for (int i = 0; i < 3; i++) Make("ArrowPart" + i, movement._arrow).AddComponent<MeshRenderer>();
		movement._goScreenTouch = Prefab("ScreenTouch");
		movement._goScreenTouch.AddComponent<Collider>();
		GameObject camera = Make("BallCamera", ball);
		camera.AddComponent<Camera>();
		// The ball camera is a child of the ball and gets the ball's transform as its target.
		camera.AddComponent<CameraControlle>()._TargetObject = ball.transform;
		course._goBall = ball;

		course._goBalloon1 = Prefab("Balloon1");
		course._goBalloon1.AddComponent<BalloonMovement>();
		course._goBalloon2 = Prefab("Balloon2");
		course._goBalloon2.AddComponent<BalloonMovement>();
		course._gocloud = new[] { Prefab("Cloud1"), Prefab("Cloud2") };
		course._goGoalParticleEffect = Prefab("GoalEffect");
	}

	/// <summary>
	/// The three obstacle prefabs differ only by name; each is tagged obstacle, so a hit line can
	/// name them by that tag.
	/// </summary>
	static GameObject Obstacle(string name)
	{
		GameObject go = Prefab(name);
		go.tag = "obstacle";
		go.AddComponent<MeshRenderer>();
		go.AddComponent<Collider>();
		go.AddComponent<Obstacle>();
		return go;
	}

	/// <summary>
	/// Levels 0-14 easy (one obstacle), 15-29 medium (two), 30-39 hard (three); each with a star,
	/// a wind of 0 to 9 to the left or 351 to 359 to the right, and the hole a little further on.
	/// </summary>
	static level[] Levels()
	{
		var levels = new level[40];
		for (int i = 0; i < 40; i++)
		{
			var lvl = new level();
			// When i modulo 3 is 0, there is no wind; when it is 1, the wind is i modulo 10, so i
			// = 10 also gets 0 and i = 19 gets 9; otherwise it is 360 - (i modulo 9 + 1), so i = 2
			// gives 357 and i = 8 gives 351.
			float wind = i % 3 == 0 ? 0f : i % 3 == 1 ? i % 10 : 360f - (i % 9 + 1);
			lvl._angleOfRotation = new Vector3(0f, 0f, wind);
			// The ground's x is i modulo 5, minus 2 (from -2 to 2), and its z is 20 plus i modulo
			// 7 (from 20 to 26); i = 12 puts it at (0, 0, 25).
			lvl._posOfGround = new Vector3(i % 5 - 2f, 0f, 20f + i % 7);
			// Integer division sets the count: i = 14 gives 1 obstacle, i = 15 gives 2 and i = 30
			// gives 3.
			lvl.noOfObstacle = new ObstacleInfoContainer[i / 15 + 1];
			for (int j = 0; j < lvl.noOfObstacle.Length; j++)
			{
				// Obstacle j sits at x = 6j - 6 and z = 5 + 8j, so three obstacles stand at (-6,
				// 1, 5), (0, 1, 13) and (6, 1, 21). The type cycles by (i + j) modulo 3, and the y
				// rotation is 9i, up to 351 at i = 39.
				lvl.noOfObstacle[j] = new ObstacleInfoContainer
				{
					_type = (eObstacleType)((i + j) % 3),
					_pos = new Vector3(j * 6f - 6f, 1f, 5f + j * 8f),
					_scale = new Vector3(2f, 2f, 2f),
					_rotation = new Vector3(0f, i * 9f, 0f)
				};
			}
			// Each level gets one star at x = i modulo 4, minus 1.5 (from -1.5 to 1.5), and z =
			// -10; i = 5 gives x -0.5.
			lvl.noOfCollectable = new[] { new CollectableContainer { _eCtype = eCollectableType.Star, _Cpos = new Vector3(i % 4 - 1.5f, 1f, -10f) } };
			levels[i] = lvl;
		}
		return levels;
	}
}
