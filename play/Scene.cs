// The scene the engine would load: builds in code the objects it holds, with their inspector values
// and blank placeholder art, and registers the paths the game loads with Resources.Load.
// World: ground (the "Plane") at y 0, BABA at x 0; the meteor falls from above BABA and flies to +x.
using UnityEngine;

/// <summary>
/// Only Build is reachable from outside, and Program.Main calls it once before it reads any
/// command; every other member is a helper that makes one kind of object.
/// </summary>
public static class Scene
{
	public static void Build()
	{
		Engine.Reset();
		// The paths are registered before BuildMenus runs, because BuildMenus reads the x2Normal
		// path back through Resources.Load for the fast-forward style; registering them later
		// would leave that load with no entry behind it.
		Resources.Register("UI/Textures/Play/x2Normal", Tex("x2Normal"));
		Resources.Register("UI/Textures/Play/x2Active", Tex("x2Active"));
		Resources.Register("Textures/number", Tex("number"));
		Resources.Register("Textures/AP_number", Tex("AP_number"));
		Resources.Register("UI/Textures/Quest/Quest_X", Tex("Quest_X"));
		Resources.Register("UI/Textures/Quest/Quest_O", Tex("Quest_O"));

		// Cameras: the view is 40 units high (60 wide at 960x640); the back camera sees twice as much.
		GameObject mainCamera = Obj("Main Camera", 15, 18, -10);
		// The tag makes this the camera that Camera.main returns, which FallingObjectManager and
		// Program.Show both use; the back camera is left untagged so Camera.main never returns it.
		mainCamera.tag = "MainCamera";
		Camera camera = mainCamera.AddComponent<Camera>();
		// Orthographic size is half the view height, so 20 gives the 40 units above: with the
		// camera at y 18 the view spans y -2 to 38 and, 60 wide, x -15 to 45, which puts BABA at x
		// 0 and the drop point at x 2 in its left half.
		camera.orthographicSize = 20;
		mainCamera.AddComponent<CameraFade>().fadeTexture = Tex("fade");
		// Twenty units higher with twice the size, this camera sees y -2 to 78 at home.
		// FallingObjectManager records both cameras' positions as home on the first drop or clear,
		// and Program.Show picks through this camera once its y reaches 245.
		GameObject backCamera = Obj("Back Camera", 15, 38, -10);
		camera = backCamera.AddComponent<Camera>();
		camera.orthographicSize = 40;

		// The cameras are made before both builders because BuildWorld hands the back camera to
		// FallingObjectManager and AngryPointBoxManager.
		BuildMenus();
		BuildWorld(backCamera);
		Obj("SocialManager", 0, 0, 0).AddComponent<SocialManager>();
	}

	static void BuildMenus()
	{
		// These two font objects are shared by every menu below, so a change to one of them
		// reaches all the menus at once.
		Font font3g = new Font { name = "3g" }, font4g = new Font { name = "4g" };

		AngryBabaUI ui = Obj("angryBabaUI", 0, 0, 0).AddComponent<AngryBabaUI>();
		Name(ui.Logo, "logo");
		// The intro style shows the logo until DrawIntro switches it to the pages.
		Name(ui.Intro, "intro").normal.background = Tex("introLogo");
		ui.menuStyles = Styles("menuBoard", "play", "tutorial", "store", "quest", "stats", "sound");
		Name(ui.pauseBtnIcon, "pause");
		// The fast-forward style starts with whatever Resources.Load returns for the x2Normal
		// path, which is why Build registers that path before calling BuildMenus.
		Name(ui.FFBtnStyle, "fastForward").normal.background = (Texture2D)Resources.Load("UI/Textures/Play/x2Normal");
		Name(ui.itemSlotStyle, "itemSlot"); Name(ui.getAPCount, "getAP");
		Name(ui.questWinStyle, "questWindow"); Name(ui.questTxtStyle, "questText"); Name(ui.nearQuestStyle, "nearQuest");
		Name(ui.coopLogo, "coopLogo"); Name(ui.fullEffect, "fullEffect");
		Name(ui.exitWindowStyle, "exitWindow"); Name(ui.exitTxtStyle, "exitText");
		ui.exitBtnStyle = Styles("exitCancel", "exitOk");
		ui.angryGuage = Styles("gaugeBox", "gaugeLife", "gaugeFrame", "gaugeAngry", "gaugeAngryFrame");
		// The menu board sits on the right; its buttons are laid out inside it by AngryBabaUI.
		ui.rectGroupInput = new Rect(480, 20, 460, 600);
		ui.rectPlayBtn = new Rect(140, 40, 220, 140);
		ui.rectCoopLogo = new Rect[] { new Rect(20, 580, 200, 50) };
		ui.rectScoreNum = new Rect(400, 575, 30, 40);
		ui.rectGetAp = new Rect(150, 560, 200, 60);
		ui.rectTutoTexts = new Rect(200, 80, 560, 120);
		ui.rectFullEffect = new Rect(20, 20, 106, 290);
		// The exit prompt stays left of the menu board, so no button lies under it.
		ui.rectExitWinow = new Rect(30, 330, 420, 250);
		ui.rectExitWinBtns = new Rect[] { new Rect(40, 160, 150, 70), new Rect(230, 160, 150, 70) };
		ui.introPage1 = Tex("introPage1"); ui.introPage2 = Tex("introPage2"); ui.introPage3 = Tex("introPage3");
		ui.soundOn = Tex("soundOn"); ui.soundOff = Tex("soundOff");
		ui.timeMachineActive = Tex("timeMachineActive"); ui.mammothActive = Tex("mammothActive");
		ui.timeMachine_O = Tex("timeMachine_O"); ui.timeMachine_X = Tex("timeMachine_X");
		ui.mammoth_O = Tex("mammoth_O"); ui.mammoth_X = Tex("mammoth_X");
		ui._3gFont = font3g; ui._4gFont = font4g;

		GameOverMenu gameOver = Obj("gameoverMenu", 0, 0, 0).AddComponent<GameOverMenu>();
		// The game-over, pause, quest, stats and store groups all start at x 960, just past the
		// right edge of the 960x640 screen the camera comment assumes.
		gameOver.rectGroupInput = new Rect(960, 0, 490, 640);
		gameOver.rectScore = new Rect[] { new Rect(200, 130, 250, 50), new Rect(200, 230, 250, 50), new Rect(200, 330, 250, 50) };
		Name(gameOver.scoreBackStyle, "scoreBack"); Name(gameOver.scoreLabel, "scoreLabel");
		gameOver.scoreButton = Styles("", "gameOverStore", "retry", "goMain");
		gameOver._3gFont = font3g; gameOver._4gFont = font4g;

		PauseMenu pause = Obj("pauseMenu", 0, 0, 0).AddComponent<PauseMenu>();
		pause.rectGroupInput = new Rect(960, 20, 70, 600);
		Name(pause.label, "pauseLabel"); Name(pause.pauseMenuIcon, "pauseIcon");
		pause.resumeNormal = Tex("resumeNormal"); pause.resumeActive = Tex("resumeActive");
		pause.restartNormal = Tex("restartNormal"); pause.restartActive = Tex("restartActive");
		pause.goMainNormal = Tex("goMainNormal"); pause.goMainActive = Tex("goMainActive");
		pause.soundOn = Tex("soundOn"); pause.soundOff = Tex("soundOff");
		pause._3gFont = font3g; pause._4gFont = font4g;

		QuestMenu quest = Obj("questMenu", 0, 0, 0).AddComponent<QuestMenu>();
		quest.rectGroupInput = new Rect(960, 0, 960, 640);
		quest.rectQuestState = new Rect[] { new Rect(600, 60, 120, 71), new Rect(720, 60, 150, 71) };
		Name(quest.menuBack, "questBack"); Name(quest.label, "questTitle"); Name(quest.questIcon, "questIcon");
		quest.questContents = Styles("questTodo", "questDone");
		Name(quest.questReward, "questReward"); Name(quest.closeBtnStyle, "close");
		quest._3gFont = font3g; quest._4gFont = font4g;

		StatsMenu stats = Obj("statsMenu", 0, 0, 0).AddComponent<StatsMenu>();
		stats.rectGroupInput = new Rect(960, 0, 960, 640);
		// Each of the five rows has one layer rect and two text rects, so rectTexts is twice as
		// long: text 2i goes on the left at x 260 and text 2i+1 on the right at x 680.
		stats.rectLayers = new Rect[5];
		stats.rectTexts = new Rect[10];
		for (int i = 0; i < 5; ++i)
		{
			// Rows step by 90 with layers 80 high, which leaves a 10-unit gap: row 0 is at y 150
			// and row 4 at y 510, ending at 590. Each row's texts sit 10 lower, so row 4's pair
			// starts at y 520.
			stats.rectLayers[i] = new Rect(60, 150 + i * 90, 840, 80);
			stats.rectTexts[i * 2] = new Rect(260, 160 + i * 90, 200, 60);
			stats.rectTexts[i * 2 + 1] = new Rect(680, 160 + i * 90, 200, 60);
		}
		Name(stats.menuBack, "statsBack"); Name(stats.textStyle, "statsText");
		stats.statsLayers = Styles("statsRow1", "statsRow2", "statsRow3", "statsRow4", "statsRow5");
		Name(stats.gameCenterBtnStyle, "gameCenter"); Name(stats.closeBtnStyle, "close");
		stats._3gFont = font3g; stats._4gFont = font4g;

		StoreMenu store = Obj("storeMenu", 0, 0, 0).AddComponent<StoreMenu>();
		store.rectGroupInput = new Rect(960, 0, 960, 640);
		store.rectTitleInput = new Rect(60, 20, 300, 60);
		store.rectButtonInput = new Rect(60, 90, 180, 60);
		store.rectApLabelInput = new Rect(620, 20, 250, 60);
		store.rectScrollViewInput = new Rect(60, 160, 840, 440);
		store.rectItemLabel = new Rect(60, 160, 400, 400);
		store.rectItemBtn = new Rect(160, 480, 200, 62);
		store.rectItemCount = new Rect(230, 400, 80, 50);
		store.rectItemComment = new Rect(280, 200, 170, 180);
		store.rectSkillComment = new Rect(200, 170, 500, 60);
		store.rectSkillCost = new Rect(720, 170, 130, 60);
		// Popups are centred; a popup's centred button stays clear of the side buttons of the one it replaces that frame.
		store.windowRect = new Rect(0, 0, 600, 300);
		store.windowBtns = new Rect(0, 0, 140, 60);
		Name(store.storeBack, "storeBack"); Name(store.storeTitle, "storeTitle");
		Name(store.skillBtnStyle, "skillTab"); Name(store.itemBtnStyle, "itemTab");
		Name(store.skinBtnStyle, "skinTab"); Name(store.buyApBtnStyle, "apTab"); Name(store.closeBtnStyle, "close");
		store.skillStyle = Styles("force", "bouncy", "apGet", "gaugeFrameA", "gaugeFrameB", "gaugeBack", "gaugeFill");
		Name(store.skillComment, "skillComment"); Name(store.skillCost, "skillCost");
		store.itemIcon = Styles("timeMachineCard", "mammothCard");
		Name(store.itemCountStyle, "itemCount"); Name(store.itemCommentStyle, "itemComment");
		Name(store.babaStyle, "babaCard"); Name(store.zombieStyle, "zombieCard"); Name(store.golemStyle, "golemCard");
		Name(store.gangStyle, "gangCard"); Name(store.robotStyle, "robotCard");
		Name(store.skinNameStyle, "skinName");
		store.skinStateBtnStyle = Styles("skinBaba", "skinZombie", "skinGolem", "skinGang", "skinRobot");
		Name(store.skinPriceStyle, "skinPrice"); Name(store.unlockStyle, "lock");
		store.cashStyle = Styles("ap099", "ap299", "ap499");
		Name(store.cashBuyBtn, "buy");
		Name(store.mySkill, "mySkill"); Name(store.myMoney, "myMoney"); Name(store.goInapp, "popupText");
		Name(store.myWindowStyle, "popup");
		store.popupBtnStyle = Styles("popupOk", "popupCancel");
		store.skillBtnNormal = Tex("Store_skill1"); store.skillBtnActive = Tex("Store_skill2");
		store.itemBtnNormal = Tex("Store_item1"); store.itemBtnActive = Tex("Store_item2");
		store.skinBtnNormal = Tex("Store_skin1"); store.skinBtnActive = Tex("Store_skin2");
		store.apBtnNormal = Tex("Store_ap1"); store.apBtnActive = Tex("Store_ap2");
		store.skinUnlockNormal = Tex("unlock"); store.skinUnlockActive = Tex("unlock1");
		store.skinSelected = Tex("selected"); store.skinSelectNormal = Tex("select"); store.skinSelectActive = Tex("select1");
		store.skinPrice = new Texture2D[] { Tex("price1"), Tex("price2"), Tex("price3"), Tex("price4") };
		store.forceNormal = Tex("skill_p1"); store.forceMax = Tex("skill_p3");
		store.bouncyNormal = Tex("skill_b1"); store.bouncyMax = Tex("skill_b3");
		store.timeNormal = Tex("skill_s1"); store.timeMax = Tex("skill_s3");
		store._3gFont = font3g; store._4gFont = font4g;
	}

	static void BuildWorld(GameObject backCamera)
	{
		// Every manager is added here, before anything asks for its Instance. The getters shown
		// look for an existing component and make a new object only when none is found, so an
		// earlier call would leave a second, unconfigured manager next to this one.
		Obj("Data Manager", 0, 0, 0).AddComponent<DataManager>();
		Obj("Game Manager", 0, 0, 0).AddComponent<GameManager>();
		Obj("Quest Manager", 0, 0, 0).AddComponent<QuestManager>();
		SoundManager sound = Obj("Sound Manager", 0, 0, 0).AddComponent<SoundManager>();
		// Program.Show reports a source that is playing, looping and not muted by its clip name,
		// so these two names are what appear after music=.
		sound.m_bgmClips = new AudioClip[] { Clip("intro"), Clip("opening") };
		sound.m_effectClips = new AudioClip[] { Clip("button"), Clip("uiClick"), Clip("angryPointCatch"), Clip("babaReady"),
			Clip("santaReady"), Clip("zombieReady"), Clip("golemReady"), Clip("gangReady"), Clip("robotReady") };

		// Ground: a thick box whose top is y 0.
		GameObject plane = Obj("Plane", 0, 0, 0);
		plane.tag = "Plane";
		// The box spans x -1000 to 99000 and y -1000 to 0, which puts it under BABA and the whole
		// flight toward +x. Its depth of 10 covers z -5 to 5, so objects at z 0 sit over it.
		Box(plane, new Vector3(49000, -500, 0), new Vector3(100000, 1000, 10));

		// This is FallingObjectManager's default m_dropPosition (2, 40). The meteor starts hidden,
		// so Program.Show lists no meteor until FallingObject.Drop turns its renderer on.
		GameObject meteo = Obj("Meteo", 2, 40, 0);
		meteo.AddComponent<Renderer>().enabled = false;
		// Gravity starts off: Drop moves the meteor down at a constant speed, and only Launch
		// turns gravity on for the flight.
		meteo.AddComponent<Rigidbody>().useGravity = false;
		meteo.AddComponent<FallingObject>();
		FallingObjectManager falling = Obj("FallingObject Manager", 0, 0, 0).AddComponent<FallingObjectManager>();
		falling.m_meteoParent = meteo;
		falling.m_backCamera = backCamera;

		ParticleManager particle = Obj("Particle Manager", 0, 0, 0).AddComponent<ParticleManager>();
		particle.m_starEffectPrefeb = Effect("starEffect", "star", 0.5f);
		// AngryPoint.Catch instantiates this prefab and calls StarEffect.NormalEffect on the copy,
		// so the component has to be on the prefab itself.
		particle.m_starEffectPrefeb.AddComponent<StarEffect>();
		particle.m_angryPointEffectPrefeb = Effect("angryPointEffect", "AngryPointAni", 1.0f);
		particle.m_angryPointEffectPrefeb.AddComponent<AngryPointEffect>();

		Obj("Punch Manager", 0, 0, 0).AddComponent<PunchManager>().m_dustEffectPrefeb = Effect("dustEffect", "dust", 0.5f);

		TutorialManager tutorial = Obj("Tutorial Manager", 0, 0, 0).AddComponent<TutorialManager>();
		tutorial.m_touchStayMotion = Effect("hintHold", "hint", 1.0f);
		tutorial.m_moveTouchMotion = Effect("hintDrag", "hint", 1.0f);
		tutorial.m_notTouchMotion = Effect("hintRelease", "hint", 1.0f);
		tutorial.m_apTouchMotion = Effect("hintCatch", "hint", 1.0f);

		// BABA: the seven skins' rigs, the aim line ("Cube") and the donut effect of a punch.
		GameObject babaObj = Obj("BABA Manager", 0, 0, 0);
		BabaManager baba = babaObj.AddComponent<BabaManager>();
		// AngleCalcu shares the BABA Manager object because Program.Show reaches it through
		// BabaManager.Instance.GetComponent; on any other object that call would return null.
		babaObj.AddComponent<AngleCalcu>();
		baba.m_baba1 = Rig("babaRig"); baba.m_zombieBaba = Rig("zombieRig"); baba.m_golemBaba = Rig("golemRig");
		baba.m_santaBaba = Rig("santaRig"); baba.m_gangBaba = Rig("gangRig"); baba.m_robotBaba = Rig("robotRig");
		baba.m_pandaBaba = Rig("pandaRig");
		baba.m_donutEffect = Engine.Prefab("donutEffect");
		baba.m_donutEffect.AddComponent<Renderer>();
		// The aim line starts at (2, 3), the same x as the drop point, and is hidden until
		// something enables its renderer.
		Obj("Cube", 2, 3, 0).AddComponent<Renderer>().enabled = false;

		// The three rows of AP boxes; each box carries one gem.
		AngryPointBoxManager boxes = Obj("AngryPointBox Manager", 0, 0, 0).AddComponent<AngryPointBoxManager>();
		// The row passed here becomes the gem's m_row, which AngryPoint.Catch uses for counting: 0
		// goes into PelicanCount, 1 into TurtleCount and any other value into RayCount.
		boxes.m_angryPointBoxPrefeb = BoxPrefab("pelicanBox", 0);
		boxes.m_angryPointBoxTurtlePrefeb = BoxPrefab("turtleBox", 1);
		boxes.m_angryPointBoxRayPrefeb = BoxPrefab("rayBox", 2);
		boxes.m_backCamera = backCamera;
		// Bonus sets high up, where the meteor's arc tops out: villains for the back camera, items a little lower.
		boxes.m_bonusRubyPrefebs = new GameObject[] {
			BonusSet("bonusSet1", null),
			BonusSet("bonusSet2", "ItemTimeMachine"),
			BonusSet("bonusSet3", "ItemMammothPowerUp") };

		// Villains on the ground along the flight path: they drop onto the Plane and bounce.
		for (int i = 0; i < 4; ++i)
		{
			// The ground villains start 12 units up at x 150, 450, 750 and 1050, one every 300
			// along the flight path.
			GameObject villain = Villain("groundVillain", null, 150 + i * 300, 12);
			// Villain leaves gravity off, so only these four get it back and fall onto the Plane;
			// the bonus-set villains keep it off.
			villain.rigidbody.useGravity = true;
		}

		// HUDs: five distance digits and the metre sign, eight score digits.
		DistanceHud distance = Obj("DistanceHud", 0, 0, 0).AddComponent<DistanceHud>();
		distance.gameObject.AddComponent<Animation>().AddClip("ScoreAni", 0.5f, WrapMode.Once);
		distance.m_number1 = Digit("distance1"); distance.m_number2 = Digit("distance2"); distance.m_number3 = Digit("distance3");
		distance.m_number4 = Digit("distance4"); distance.m_number5 = Digit("distance5"); distance.m_meter = Digit("meter");
		TotalScoreHud score = Obj("TotalScoreHud", 0, 0, 0).AddComponent<TotalScoreHud>();
		score.m_number1 = Digit("score1"); score.m_number2 = Digit("score2"); score.m_number3 = Digit("score3");
		score.m_number4 = Digit("score4"); score.m_number5 = Digit("score5"); score.m_number6 = Digit("score6");
		score.m_number7 = Digit("score7"); score.m_number8 = Digit("score8");

		GameObject back = Obj("AngryPointBack", 0, 0, 0);
		back.AddComponent<Renderer>();
		back.AddComponent<AngryPointBack>();
		// The Bug stands at x -10, behind BABA relative to the +x flight, one unit above the
		// ground, and loops its single idle clip.
		GameObject bug = Obj("Bug", -10, 1, 0);
		bug.AddComponent<Animation>().AddClip("idle", 1.0f, WrapMode.Loop);
		bug.AddComponent<Bug>();
	}

	/// <summary>
	/// Obj sets a world position; Child, below, sets a position relative to its parent.
	/// </summary>
	static GameObject Obj(string name, float x, float y, float z)
	{
		GameObject obj = new GameObject(name);
		obj.transform.position = new Vector3(x, y, z);
		return obj;
	}

	static GameObject Child(GameObject parent, string name, float x, float y)
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent.transform;
		obj.transform.localPosition = new Vector3(x, y, 0);
		return obj;
	}

	static Texture2D Tex(string name)
	{
		// Every placeholder is the same 1x1 image, so its name is the only thing that tells one
		// texture from another.
		Texture2D texture = new Texture2D(1, 1);
		texture.name = name;
		return texture;
	}

	static AudioClip Clip(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	/// <summary>
	/// The style is renamed in place and returned, so a call can be chained straight into a state,
	/// as the intro and fast-forward lines do.
	/// </summary>
	static GUIStyle Name(GUIStyle style, string name)
	{
		style.name = name;
		return style;
	}

	static GUIStyle[] Styles(params string[] names)
	{
		// The array keeps the argument order, so element i is named names[i].
		GUIStyle[] styles = new GUIStyle[names.Length];
		for (int i = 0; i < names.Length; ++i)
		{
			styles[i] = Name(new GUIStyle(), names[i]);
		}
		return styles;
	}

	static void Box(GameObject obj, Vector3 center, Vector3 size)
	{
		BoxCollider box = obj.AddComponent<BoxCollider>();
		// The centre is in the object's local space, so Vector3.zero fits the collider around the
		// object's own position.
		box.center = center;
		box.size = size;
	}

	// A prefab that shows something for one clip's length.
	static GameObject Effect(string name, string clip, float length)
	{
		GameObject effect = Engine.Prefab(name);
		effect.AddComponent<Renderer>();
		// Each effect gets one clip that plays once, for the given length, and does not loop.
		effect.AddComponent<Animation>().AddClip(clip, length, WrapMode.Once);
		return effect;
	}

	static GameObject Rig(string name)
	{
		GameObject rig = Engine.Prefab(name);
		Animation animation = rig.AddComponent<Animation>();
		animation.AddClip("idle", 1.0f, WrapMode.Loop);
		animation.AddClip("ready", 0.6f, WrapMode.Once);
		animation.AddClip("go", 0.5f, WrapMode.Once);
		animation.AddClip("back", 0.5f, WrapMode.Once);
		animation.AddClip("damage", 1.0f, WrapMode.Once);
		// Bip001 sits 2 above the rig and Pelvis and Spine each add 1, so the spine is 4 above the
		// rig's origin. Spine1 and Spine2 follow at 5 and 6, the thighs at 3 half a unit to either
		// side, and the head renderer at 6.
		GameObject spine = Child(Child(Child(rig, "Bip001", 0, 2), "Bip001 Pelvis", 0, 1), "Bip001 Spine", 0, 1);
		Child(Child(spine, "Bip001 Spine1", 0, 1), "Bip001 Spine2", 0, 1);
		Child(spine, "Bip001 L Thigh", -0.5f, -1);
		Child(spine, "Bip001 R Thigh", 0.5f, -1);
		Child(rig, "headusOBJexport", 0, 6).AddComponent<Renderer>();
		return rig;
	}

	static GameObject BoxPrefab(string name, int row)
	{
		GameObject box = Engine.Prefab(name);
		box.AddComponent<Rigidbody>().useGravity = false;
		GameObject gem = Child(box, "gem", 0, 0);
		gem.tag = "AngryPointRelese";
		// The gem starts hidden, with m_isLive left false, so it can't be caught and Program.Show
		// lists no gem. AngryPointBox.Reset sets both and plays this shine clip.
		gem.AddComponent<Renderer>().enabled = false;
		gem.AddComponent<Animation>().AddClip("shine", 1.0f, WrapMode.Loop);
		gem.AddComponent<AngryPoint>().m_row = row;
		// The 3-unit cube gives a touch a catch area of 1.5 units on every side of the gem's
		// centre.
		Box(gem, Vector3.zero, new Vector3(3, 3, 3));
		box.AddComponent<AngryPointBox>().m_childObject = gem;
		return box;
	}

	static GameObject Villain(string name, GameObject parent, float x, float y)
	{
		// With a parent the coordinates are local to it; without one they are world coordinates.
		GameObject villain = parent == null ? Obj(name, x, y, 0) : Child(parent, name, x, y);
		villain.tag = "AngryPointNormal";
		villain.AddComponent<Renderer>();
		villain.AddComponent<Rigidbody>().useGravity = false;
		villain.AddComponent<AngryPointNormal>();
		// The 2.6 cube reaches 1.3 below the villain's centre, and that face is what meets the
		// Plane when a ground villain falls.
		Box(villain, Vector3.zero, new Vector3(2.6f, 2.6f, 2.6f));
		return villain;
	}

	static GameObject BonusSet(string name, string itemTag)
	{
		GameObject set = Engine.Prefab(name);
		// With the set at (500, 270), villain i sits at local x -40 + 20i, which is world x 460 to
		// 540. The odd-numbered villains are 15 higher, at y 285. The item's offset puts it at
		// (440, 220).
		set.transform.position = new Vector3(500, 270, 0);
		for (int i = 0; i < 5; ++i)
		{
			Villain("villain", set, -40 + i * 20, (i % 2) * 15);
		}
		// bonusSet1 passes null and so gets villains only.
		if (itemTag != null)
		{
			GameObject item = Child(set, "item", -60, -50);
			// The tag gives the item's kind; Program.Show prints it as the target's name, here
			// ItemTimeMachine or ItemMammothPowerUp.
			item.tag = itemTag;
			item.AddComponent<Renderer>();
			item.AddComponent<Item>();
			Box(item, Vector3.zero, new Vector3(3, 3, 3));
		}
		return set;
	}

	static GameObject Digit(string name)
	{
		GameObject digit = Obj(name, 0, 0, 0);
		// Every HUD digit starts with its renderer off and shows nothing until it is turned on.
		digit.AddComponent<Renderer>().enabled = false;
		return digit;
	}
}
