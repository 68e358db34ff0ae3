/*
 * Draws the game's whole immediate-mode GUI as a state machine: the intro slideshow, the main
 * menu, the play HUD with its anger gauge, score and item buttons, tutorial prompts, an exit
 * prompt, and a pop-down window for finished quests and new records. Update watches the live
 * scores for new records and turns the Escape key into back or pause actions. OnGUI first advances
 * whichever slide animation its flags have started, then draws for currState. Moving between
 * screens takes two steps: a button stores the target in clickedBtnState and starts a slide-out,
 * and when the slide reaches its end currState becomes that target and the target menu's
 * startAnimation is called. All layout is written in 960x640 design units and scaled by
 * CreateRect, and Start must run first because it finds the menu objects and fade component that
 * every later step uses.
 */
using UnityEngine;
using System;

public class AngryBabaUI : MonoBehaviour {

	/// <summary>
	/// Intro pages in the order DrawIntro steps through them; LOGO keeps whatever background the
	/// Intro style already has.
	/// </summary>
	private enum IntroState{
		LOGO,
		PAGE1,
		PAGE2,
		PAGE3
	};
	/// <summary>
	/// Selects what OnGUI draws. STORE, QUEST, STATS and GAMEOVER have no case in OnGUI's switch,
	/// so entering them here only calls the matching menu's startAnimation.
	/// </summary>
	public enum UIState{
		INTRO,
		MAINMENU,
		PLAY,
		TUTORIAL,
		PAUSE,
		STORE,
		QUEST,
		STATS,
		GAMEOVER,
	};
	//all styles
	public GUIStyle Logo;
	public GUIStyle Intro;
	/// <summary>
	/// Indexed by DrawMainMenu: 0 board, 1 play, 2 tutorial, 3 store, 4 quest, 5 stats, 6 sound
	/// toggle, so at least seven entries are needed.
	/// </summary>
	public GUIStyle[] menuStyles;
	public GUIStyle pauseBtnIcon;
	public GUIStyle FFBtnStyle;
	public GUIStyle itemSlotStyle;
	public GUIStyle getAPCount;
	public GUIStyle questWinStyle, questTxtStyle, nearQuestStyle;
	public GUIStyle coopLogo;
	public GUIStyle fullEffect;
	public GUIStyle exitWindowStyle, exitTxtStyle;
	/// <summary>
	/// Element 0 closes the exit prompt and element 1 quits the application.
	/// </summary>
	public GUIStyle[] exitBtnStyle;
	/// <summary>
	/// Indexed by DrawAngryGuage from 0 to 4 (box, life fill, overlay, gauge fill, pulsing frame),
	/// so at least five entries are needed.
	/// </summary>
	public GUIStyle[] angryGuage;

	//gameObjects
	public GameObject gameOverObj;
	public GameObject pauseObj;
	public GameObject questObj;
	public GameObject storeObj;
	public GameObject statsObj;

	//scripts
	private CameraFade fadeScript;
	private GameOverMenu scoreScript;
	private PauseMenu pauseScript;
	private QuestMenu questScript;
	private StoreMenu storeScript;
	private StatsMenu statsScript;
	
	//rects
	public Rect rectGroupInput;
	private Rect rectGroup;
	/// <summary>
	/// Only element 0 is drawn.
	/// </summary>
	public Rect[] rectCoopLogo;
	public Rect rectScoreNum;
	public Rect rectGetAp;
	public Rect rectTutoTexts; 
	public Rect rectPlayBtn;
	public Rect rectFullEffect;
	public Rect rectExitWinow;
	public Rect[] rectExitWinBtns;

	/// <summary>
	/// Shared timer. DrawIntro uses it for page timing and QuestWinAnimation uses it for the
	/// window's hold time, and each resets it.
	/// </summary>
	private float wait_time;
	/// <summary>
	/// The board's resting x in pixels. It also sets how far textY travels: textY runs from 0 (menu
	/// shown) down to -aniMenuPosX (menu gone).
	/// </summary>
	private float aniMenuPosX;
	/// <summary>
	/// Vertical gap in pixels between stacked buttons, recomputed on every draw.
	/// </summary>
	private float space;
	private float textY;
	/// <summary>
	/// Horizontal offset of the play HUD in design units: 0 means shown and -140 means hidden. It
	/// moves the right-hand panel to x 820+140=960, just past the right edge, and moves the gauge
	/// 140 units off the left edge.
	/// </summary>
	private float playAniPos;
	
	//Ani Speed
	private float aniSpd = 700.0f;
	private float playAniSpd = 200.0f;

	//State enum variables
	private IntroState introState;
	/// <summary>
	/// Destination state held while a slide-out runs; it is applied when the slide ends.
	/// </summary>
	private UIState clickedBtnState;
	public UIState currState;
	/// <summary>
	/// Where the current screen was entered from. It decides whether pause resumes training or the
	/// game, where the store's back action goes, and whether the gauge slides with the HUD.
	/// </summary>
	public UIState prevState;

    //flags
	private bool bClosingMenuAnimation;		//메뉴 열렸다가 닫히는 애니메이션
	public bool bBackToMainBtnClicked;			//메뉴 Back to Main! 버튼 클릭 애니메이션
	/// <summary>
	/// True while fast forward (timeScale 2) is on.
	/// </summary>
	private bool bFFSw;
	private bool switchSound;
	/// <summary>
	/// Open slides the HUD from -140 to 0; close slides it back and then switches to
	/// clickedBtnState.
	/// </summary>
	private bool bPlayAniOpen, bPlayAniClose;
	/// <summary>
	/// startMain makes DrawMainMenu fade in and start the opening music once.
	/// </summary>
	private bool introSkip, startMain;

	//Intro Textures
	public Texture2D introPage1, introPage2, introPage3;

	//Sound on/off Textures
	public Texture2D soundOn, soundOff;
	
	//Item icon Textures
	public Texture2D timeMachineActive, mammothActive;
	public Texture2D timeMachine_O,timeMachine_X;
	public Texture2D mammoth_O,mammoth_X;
	
	//Platform Dependent Fonts
	public Font _3gFont, _4gFont;

	//Quest window and New record Var(Animation, BoolFlag, etc..)
	private bool questWinAniDown, questWinAniUp;
	private bool bNewRecord, bNewHighScore, bNewHighFlightDistance, bNewMostAp;
	/// <summary>
	/// Latches so each kind of record is announced only once per run. PlayMenuAnimation clears them
	/// when a HUD slide-in finishes.
	/// </summary>
	private bool bScorePlaying, bDistPlaying, bApPlaying;
	/// <summary>
	/// Quest window y in pixels: -200 is hidden above the screen and 0 is fully down.
	/// </summary>
	private float questAniPos;
	
	//Angry baba guage Var(Animation, BoolFlag, etc..)
	private	Color myColor;		//alpha값 조정해서 하려고 색깔 변수만듬
	/// <summary>
	/// bFlag is the pulse direction (true means brightening). bFull means the full-screen burst is
	/// growing. isFull means the burst already fired in the current angry phase.
	/// </summary>
	private bool bFlag, bFull, isFull;
	
	private bool bBackButtonPressed;	//Android back button 체크 하는 변수

	// Use this for initialization
	void Start () {
		wait_time = 0.0f;
		
		textY = 0.0f;
		// 0.14583333 is 140/960, so this is the hidden offset expressed as a fraction of the
		// screen width.
		playAniPos = Screen.width * -0.14583333f;
	
		currState = UIState.INTRO;
		// Starting with MAINMENU means the first HUD entry after the intro slides the gauge along
		// with the panel.
		prevState = UIState.MAINMENU;

		
		introState = IntroState.LOGO;
		introSkip = false;
		
		bClosingMenuAnimation = false;
		bBackToMainBtnClicked = false;
		bPlayAniOpen = false;
		bPlayAniClose = false;
		bFFSw = false;
		switchSound = SoundManager.Instance.bSoundOn;
		
		// Keeps the scaled resting x so the slide animations have a fixed position to move away
		// from and return to.
		rectGroup = CreateRect(rectGroupInput);
		aniMenuPosX = rectGroup.x;
		
		//Menu Scripts
		gameOverObj = GameObject.Find("gameoverMenu");
		pauseObj = GameObject.Find("pauseMenu");
		questObj = GameObject.Find("questMenu");
		storeObj = GameObject.Find("storeMenu");
		statsObj = GameObject.Find("statsMenu");
		// Camera.main must carry a CameraFade, which DrawIntro and DrawMainMenu use for every
		// fade.
		fadeScript = Camera.main.GetComponent<CameraFade>();
		scoreScript = gameOverObj.GetComponent<GameOverMenu>();
		pauseScript = pauseObj.GetComponent<PauseMenu>();
		questScript = questObj.GetComponent<QuestMenu>();
		storeScript = storeObj.GetComponent<StoreMenu>();
		statsScript = statsObj.GetComponent<StatsMenu>();
		
		//Quest Window Default Var
		questWinAniDown = false;
		questWinAniUp = false;
		bNewRecord = false;
		bNewHighScore = false;
		bNewHighFlightDistance = false;
		bNewMostAp = false;
		bScorePlaying = false;
		bDistPlaying = false;
		bApPlaying = false;
		// The quest window starts hidden above the screen.
		questAniPos = -200.0f;
		
		bFlag = false;
		bFull = false;
		isFull = false;
		bBackButtonPressed = false;
		
		//angry baba Guage Default color
		myColor = new Color(1.0f, 0.0f, 0.0f, 1.0f);

		// Screens narrower than 800 pixels get _3gFont for the quest, item, tutorial and exit
		// text, and wider ones get _4gFont.
		if(Screen.width < 800)
		{
			questTxtStyle.font = _3gFont;
			nearQuestStyle.font = _3gFont;
			itemSlotStyle.font = _3gFont;
			exitTxtStyle.font = _3gFont;
		}
		else
		{
			questTxtStyle.font = _4gFont;
			nearQuestStyle.font = _4gFont;
			itemSlotStyle.font = _4gFont;
			exitTxtStyle.font = _4gFont;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The else-if chain lets at most one kind of record start per frame. A stored best of 0 is
		// skipped, so a first-ever run announces nothing. For example, with HighScore 500,
		// reaching 501 during PLAY sets the score flags once and the latch blocks repeats.
		if(DataManager.Instance.HighScore != 0 && 
           DataManager.Instance.HighScore < GameManager.Instance.m_totalScore
           && currState == UIState.PLAY && !bScorePlaying)
		{
			bNewRecord = true;
			bNewHighScore = true;
			bScorePlaying = true;
		}
		else if(DataManager.Instance.HighDistance != 0 && 
                DataManager.Instance.HighDistance < GameManager.Instance.m_distance
                && currState == UIState.PLAY && !bDistPlaying)
		{
			bNewRecord = true;
			bNewHighFlightDistance = true;
			bDistPlaying = true;
		}
		else if(DataManager.Instance.HighAngryPoint != 0 && 
                DataManager.Instance.HighAngryPoint < GameManager.Instance.m_totalAngryPoint
                && currState == UIState.PLAY && !bApPlaying)
		{
			bNewRecord = true;
			bNewMostAp = true;
			bApPlaying = true;

		}

		//If Back button on the android deivce is presssed, get back to the previous scene.
		//If the state is MainMenu, it will be quit.
		if (Input.GetKeyUp(KeyCode.Escape)) 
		{
			// On the main menu it only raises bBackButtonPressed. OnGUI then draws the exit
			// prompt, and the menu buttons stop acting.
			if(currState == UIState.MAINMENU)
			{
				if (Input.GetKeyUp(KeyCode.Escape))
				{
          
					bBackButtonPressed = true;
				}
			}
			else if(currState == UIState.PAUSE)
			{
				// Resumes whichever mode was paused; prevState was set when the pause began.
				pauseScript.resumeAnimation();
				
				if(prevState == UIState.TUTORIAL)
					GameManager.Instance.ResumeTraining();
				else
					GameManager.Instance.Resume();
			}
			else if(currState == UIState.QUEST)
			{
				// openingAnimation switches straight to MAINMENU and slides the menu back in.
				SoundManager.Instance.PlayEffect(SoundManager.EEffect.Button);
				openingAnimation();
			}
			else if(currState == UIState.STATS)
			{
				SoundManager.Instance.PlayEffect(SoundManager.EEffect.Button);
				openingAnimation();
				GC.Collect();
			}
			else if(currState == UIState.STORE)
			{
				SoundManager.Instance.PlayEffect(SoundManager.EEffect.Button);
				// Back from the store depends on how it was entered. From GAMEOVER it reopens the
				// game over menu, from MAINMENU it slides the main menu in, and any other
				// prevState does nothing.
				if(prevState == UIState.GAMEOVER)
				{
					currState = UIState.GAMEOVER;
					scoreScript.startAnimation();
				}
				else if(prevState == UIState.MAINMENU)
				{
					openingAnimation();
				}
			}
			else if((currState == UIState.PLAY || currState == UIState.TUTORIAL) && PunchManager.Instance.m_collisionState != PunchManager.ECollisionState.eSlow)
			{
				if(currState == UIState.PLAY)
					prevState = UIState.PLAY;
				else
					prevState = UIState.TUTORIAL;
				currState = UIState.PAUSE;
				pauseScript.startAnimation();
			}
		}
	}
	
	void OnGUI()
	{
		// Animations advance before drawing so this pass uses the updated positions. A main menu
		// slide takes precedence, and the HUD slide waits until it ends.
		if(bClosingMenuAnimation || bBackToMainBtnClicked)
			MainMenuAnimation();
		else if(bPlayAniOpen || bPlayAniClose)
			PlayMenuAnimation();
		
		switch(currState)
		{
		case UIState.INTRO:
			DrawIntro();
			break;
		case UIState.MAINMENU:
			DrawMainMenu();
			// Drawn after the menu so the prompt sits on top of it.
			if(bBackButtonPressed)
			{
				AskExitWindow();
			}
			break;
		case UIState.PLAY:
			QuestManager.Instance.NearQuest(nearQuestStyle);		//Near Quest Text
			DrawPlayMenu();
			DrawAngryGuage();
			showGetAP();
			showScore();

			break;
		case UIState.PAUSE:
			// In pause the item buttons are not drawn. The gauge is also hidden when the pause
			// came from the tutorial, while the AP count and score stay visible.
			if(prevState != UIState.TUTORIAL)
			DrawAngryGuage();
			showGetAP();
			showScore();

			
			break;
			
		case UIState.TUTORIAL:
			DrawPlayMenu();
			TutorialStepTexts();
			// The tutorial manager signals GameStart or MainMenu through its state. This code
			// starts the matching transition and then sets the state back to TouchStay1 so the
			// transition starts only once.
			if(TutorialManager.Instance.m_tutorialState == TutorialManager.ETutorialState.GameStart)
			{
				openPlayMenuAnimation();
					TutorialManager.Instance.m_tutorialState = TutorialManager.ETutorialState.TouchStay1;
			}
			else if(TutorialManager.Instance.m_tutorialState == TutorialManager.ETutorialState.MainMenu)
			{
				openingAnimation();
				TutorialManager.Instance.m_tutorialState = TutorialManager.ETutorialState.TouchStay1;
			}
			break;
		}
		
		//When QuestManager.Instance.successQuest is true, success quest window Animation
		if(QuestManager.Instance.successQuest || bNewRecord)
		{
			QuestWinAnimation();
			DrawQuestWindow();
		}
	}

	//스크린 비율 맞추기!
	private Rect CreateRect(Rect rectInput)
	{
		Rect rect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		rect.x = Screen.width * (rectInput.x/ 960.0f);
		rect.y = Screen.height * (rectInput.y/ 640.0f);
		rect.width = Screen.width * (rectInput.width / 960.0f);
		rect.height = Screen.height * (rectInput.height/ 640.0f);
		
		return rect;
	}

	//메뉴에서 닫히는 애니메이션으로 넘어감
	void closingAnimation()
	{
	
		// Callers set clickedBtnState right after this call. It is read only when the slide
		// reaches its end on a later OnGUI pass.
		bClosingMenuAnimation = true;

	}

	//플레이 or 튜토리얼로 넘어가기 전에 메인에서 닫히는 애니메이션
	public void openingAnimation()
	{
		//Back button pressed on the Android device during the gameplay
		//And playing closes ani to the mainmenu

	
		currState = UIState.MAINMENU;
		// textY starts at the fully hidden value, so the menu slides in from off-screen to 0.
		bBackToMainBtnClicked = true;
		textY = -aniMenuPosX;
	}

	//다른 메뉴에서 플레이 메뉴로 넘어갈 때
	public void openPlayMenuAnimation()
	{
	
		
		// The HUD starts hidden at -140 and PlayMenuAnimation slides it to 0.
		currState = UIState.PLAY;
		bPlayAniOpen = true;
		playAniPos = -140.0f;		//Screen.width * (-0.14583333),,, when screen.width = it is a iPhone4s
	}
	//다른 메뉴에서 튜토리얼 메뉴로 넘어갈 때
	public void openTutorialAnimation()
	{
	
	
		currState = UIState.TUTORIAL;
		bPlayAniOpen = true;
		playAniPos = -140.0f;		//Screen.width * (-0.14583333),,, when screen.width = it is a iPhone4s
	}
	
	//메인에서 닫히는 애니메이션
	void MainMenuAnimation()
	{
		// Slide-out: textY falls by aniSpd per second to -aniMenuPosX. For example, with
		// aniMenuPosX 350 it takes 350/700 = 0.5 s. The destination is then applied and the menu
		// for that destination is started.
		if(bClosingMenuAnimation)
		{
			if(textY > -aniMenuPosX)
			{
				textY -= aniSpd * Time.deltaTime;
			}
			else if(textY <= -aniMenuPosX)
			{
				textY = -aniMenuPosX;
				currState = clickedBtnState;
				bClosingMenuAnimation = false;
				if(currState == UIState.PLAY || currState == UIState.TUTORIAL)
				{
					bPlayAniOpen = true;
					playAniPos = -140.0f;
				}
				else if(currState == UIState.STORE)
				{
					// Recorded so that Escape in the store returns to the main menu.
					prevState = UIState.MAINMENU;
					storeScript.startAnimation();
				}
				else if(currState == UIState.QUEST)
				{
					questScript.startAnimation();
				}
				else if(currState == UIState.STATS)
				{
					statsScript.startAnimation();
				}
			}
		}
		else if(bBackToMainBtnClicked)
		{
			// Slide-in: textY rises back to 0, and the board returns to its resting x.
			if(textY < 0.0f)
			{
				textY += aniSpd * Time.deltaTime;
				rectGroup.x = textY;
			}
			else if(textY >= 0.0f)
			{
				textY = 0.0f;
				rectGroup.x = aniMenuPosX;
				bBackToMainBtnClicked = false;
			}
		}
	}
	//플레이 버튼을 클릭 했을 때, 플레이 메뉴로 들어가는 애니메이션
	void PlayMenuAnimation()
	{
		if(bPlayAniOpen)
		{	

			if(playAniPos < 0.0f)	//Screen.width * (-0.14583333)
			{
				// Dividing by timeScale removes the game-speed scaling from deltaTime, so the
				// 140-unit slide takes 140/200 = 0.7 s of real time even at fast forward.
				playAniPos += playAniSpd * Time.deltaTime/Time.timeScale;
			}
			else if(playAniPos >= 0.0f)
			{
				playAniPos = 0.0f;
				bPlayAniOpen = false;
				
				// A new run starts here, so the record latches reopen.
				bScorePlaying = false;
				bDistPlaying = false;
				bApPlaying = false;
				// Only a tutorial entered from the main menu starts training here; a tutorial
				// resumed from elsewhere does not.
				if(prevState == UIState.MAINMENU &&
				   currState == UIState.TUTORIAL)
				{
					Debug.Log("OK! Tutorial Start!!");
					GameManager.Instance.Tutorial();
				}
			}
		}
		else if(bPlayAniClose)
		{
			if(playAniPos > -140.0f)
			{
				playAniPos -= playAniSpd * Time.deltaTime/Time.timeScale;
			}
			else if(playAniPos <= -140.0f)
			{
				playAniPos = -140.0f;
				currState = clickedBtnState;
				bPlayAniClose = false;
				// The game over menu starts only after the HUD has fully left the screen.
				if(currState == UIState.GAMEOVER)
				{
					scoreScript.startAnimation();
				}
			}
		}
	}
	
	//인트로 화면
	void DrawIntro()
	{
		if(introState == IntroState.PAGE1)
			Intro.normal.background = introPage1;
		else if(introState == IntroState.PAGE2)
			Intro.normal.background = introPage2;
		else if(introState == IntroState.PAGE3)
			Intro.normal.background = introPage3;
		
		// The Intro style drawn full screen shows the current page's background.
		GUI.Box(new Rect(0.0f, 0.0f, Screen.width, Screen.height), 
		        string.Empty, Intro);
		wait_time += Time.deltaTime;
		
		if(introState == IntroState.LOGO
			|| introState == IntroState.PAGE1
			|| introState == IntroState.PAGE2
			|| introState == IntroState.PAGE3)
		{
			// Once a page has shown for more than 8 seconds, a fade-out is requested on every
			// pass.
			if (wait_time > 8.0f)
			{
				fadeScript.fadeOut();
			}
		}
		
		//화면 누르면 인트로 스킵
		if(introState != IntroState.LOGO && wait_time <= 8.0f)
		{
			if(Input.GetMouseButtonDown(0) || Input.touchCount > 0)
			{
				introSkip = true;
				wait_time = 0.0f;
				fadeScript.fadeOut();
				
				SoundManager.Instance.StopBGM(SoundManager.EBGM.Intro);
			}
		}
		
		//To keep the opening the animation in fade-in when skipped.
		//Otherwise it would stop in fade-in-progress
		if(wait_time > 10.0f && fadeScript.FadeEnd())
		{
			switch(introState)
			{
			case IntroState.LOGO:
				fadeScript.fadeIn();
				introState = IntroState.PAGE1;
				wait_time = 0;
				
				SoundManager.Instance.PlayBGM(SoundManager.EBGM.Intro);
				break;
			case IntroState.PAGE1:
				fadeScript.fadeIn();
				introState = IntroState.PAGE2;
				wait_time = 0;
				break;
			case IntroState.PAGE2:
				fadeScript.fadeIn();
				introState = IntroState.PAGE3;
				wait_time = 0;
				break;
			case IntroState.PAGE3:
				currState = UIState.MAINMENU;
				startMain = true;
				SoundManager.Instance.StopBGM(SoundManager.EBGM.Intro);
				break;
			}
		}
		else if(introSkip && wait_time > 2.0f && fadeScript.FadeEnd())
		{
			currState = UIState.MAINMENU;
			startMain = true;
		}
		
	}
	
	//메인 메뉴
	void DrawMainMenu()
	{
		// Set when the intro ends, so the fade-in and opening music happen once.
		if(startMain)
		{
			fadeScript.fadeIn();
			startMain = false;
			SoundManager.Instance.PlayBGM(SoundManager.EBGM.Opening);
		}
		
		// The logo group's y is textY in design units, so a slide-out lifts the logo upward.
		GUI.BeginGroup(CreateRect(new Rect(0.0f , textY, 600.0f, 300.0f)));
		//angry baba clone logo textures
		GUI.Box(CreateRect(new Rect(30.0f, 10.0f, 500.0f, 286.0f)), string.Empty, Logo);

		GUI.EndGroup();
		
		GUI.Label(CreateRect(rectCoopLogo[0]), string.Empty, coopLogo);
		
		// As textY goes negative the board moves right. For example, with aniMenuPosX 300, textY
		// -300 puts the board at x 600.
		rectGroup.x = aniMenuPosX - textY;	//to some in the right place.
		
		GUI.BeginGroup(rectGroup);
		//main board image
		GUI.Box(CreateRect(new Rect(30.0f, 0.0f, rectGroupInput.width - 30.0f, rectGroupInput.height)), string.Empty, menuStyles[0]);
		
		//menu groupt textures
		Rect playBtnRect = CreateRect(rectPlayBtn);
		
		space = Screen.height * (25f/ 640.0f);
		
		// GUI.Button is evaluated first, so a click made while the exit prompt is open is consumed
		// but ignored.
		if(GUI.Button(playBtnRect,string.Empty, menuStyles[1]) && !bBackButtonPressed)
		{

			SoundManager.Instance.PlayEffect(SoundManager.EEffect.Button);
			closingAnimation();
			prevState = UIState.MAINMENU;

         
			// A player with no finished games is sent to the tutorial first.
			if(DataManager.Instance.GameCount == 0)
			{
				clickedBtnState = UIState.TUTORIAL;
			}
			else
			{
				clickedBtnState = UIState.PLAY;
				// The game starts at once while the menu is still sliding. The HUD slide waits,
				// because OnGUI advances it only when no main menu animation is running.
				bPlayAniOpen = true;
				
				GameManager.Instance.StartGame();
			}
		}
		Rect tutoBtnRect = CreateRect(new Rect(0.0f, rectGroupInput.height * 0.5f, 73.0f, 275.0f));
		
		if(GUI.Button(tutoBtnRect,string.Empty, menuStyles[2])  && !bBackButtonPressed)
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.Button);
			closingAnimation();
			prevState = UIState.MAINMENU;
			
			clickedBtnState = UIState.TUTORIAL;
		}
		
		space = Screen.height * (25f/ 640.0f);
		//store button
		const float StoreBtn_width = 211.0f;
		Rect storeBtnRect = CreateRect(new Rect(rectGroupInput.width * 0.5f - StoreBtn_width/2.0f + 20.0f, 50.0f, StoreBtn_width, 71.0f));
		// Store, quest and stats buttons stack below the play button, each space pixels under the
		// previous one. Only their x comes from the design rect.
		storeBtnRect.y = playBtnRect.y + playBtnRect.height + space;
		
		if(GUI.Button(storeBtnRect, string.Empty, menuStyles[3])  && !bBackButtonPressed)
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.Button);
			closingAnimation();
			clickedBtnState = UIState.STORE;
		}
		
		space = Screen.height * (25f/ 640.0f);
		//quest button
		const float QuestBtn_width = 211.0f;
		Rect questBtnRect = CreateRect(new Rect(rectGroupInput.width * 0.5f - QuestBtn_width/2.0f + 20.0f , 50.0f, QuestBtn_width, 71.0f));
		questBtnRect.y = storeBtnRect.y + storeBtnRect.height + space;
		
		if(GUI.Button(questBtnRect, string.Empty, menuStyles[4])  && !bBackButtonPressed)
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.Button);
			closingAnimation();
			clickedBtnState = UIState.QUEST;
			
			
		}
		
		const float StatsBtn_width = 225.0f;
		Rect statsBtnRect = CreateRect(new Rect(rectGroupInput.width * 0.5f - StatsBtn_width/2.0f + 20.0f, 50.0f, StatsBtn_width, 73.0f));
		statsBtnRect.y = questBtnRect.y + questBtnRect.height + space;
		if(GUI.Button(statsBtnRect, string.Empty, menuStyles[5])  && !bBackButtonPressed)
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.Button);
			closingAnimation();
			clickedBtnState = UIState.STATS;
			// Records are read at the click, before the slide-out finishes and the stats menu
			// starts.
			statsScript.ReadRecords();
		}
		
		//sound on/off
		switchSound = SoundManager.Instance.bSoundOn;
		if(switchSound)
		{
			menuStyles[6].normal.background = soundOn;
			menuStyles[6].active.background = soundOff;
		}
		else
		{
			menuStyles[6].normal.background = soundOff;
			menuStyles[6].active.background = soundOn;
		}
		
		Rect soundBtnRect = CreateRect(new Rect(rectGroupInput.width - 72.0f, rectGroupInput.height - 72.0f, 52.0f, 52.0f));
		if( GUI.Button(soundBtnRect, string.Empty, menuStyles[6])  && !bBackButtonPressed)
		{
			if(switchSound)
			{
				SoundManager.Instance.Mute();
			}
			else
			{
				SoundManager.Instance.UnMute();
			}
		}
		
		GUI.EndGroup();
	}
	
	//플레임 메뉴
	void DrawPlayMenu()	{
		// At playAniPos -140 the group starts at design x 960, just off the right edge.
		Rect playMenuGroupRect = CreateRect(new Rect(820.0f - playAniPos, 20.0f, 140.0f, 600.0f));
		GUI.BeginGroup(playMenuGroupRect);
		
		//pause button
		Rect pauseBtnRect = CreateRect(new Rect(50.0f, 0.0f, 70.0f, 70.0f));
		if(GUI.Button(pauseBtnRect, string.Empty, pauseBtnIcon)) {
			if(PunchManager.Instance.m_collisionState != PunchManager.ECollisionState.eSlow)
			{
				if(currState == UIState.PLAY)
					prevState = UIState.PLAY;
				else
					prevState = UIState.TUTORIAL;
				currState = UIState.PAUSE;
				pauseScript.startAnimation();
			}
		}
		
		string btnString = null;
		space = Screen.height * (10f/ 640.0f);
		//time machine button
		itemSlotStyle.active.background = timeMachineActive;
		//This Statement should always be prioier to the other! 
		//Due to the filfth-air frame issue
		if(PunchManager.Instance.m_collisionState == PunchManager.ECollisionState.eFly
		   && DataManager.Instance.TimeMachine != 0)
			itemSlotStyle.normal.background = timeMachine_O;
		else
			itemSlotStyle.normal.background = timeMachine_X;
		
		
		
		// pauseBtnRect is reused to place the item buttons: the time machine one space above the
		// vertical middle, the mammoth one space below it, and fast forward at the bottom of the
		// group.
		pauseBtnRect.y = playMenuGroupRect.height * 0.5f - (pauseBtnRect.height + space);
        btnString = DataManager.Instance.TimeMachine.ToString();

		// Item buttons are not drawn in the tutorial. The label shows how many of the item are
		// left.
		if(currState != UIState.TUTORIAL
           && GUI.Button(pauseBtnRect, btnString, itemSlotStyle)) {
			GameManager.Instance.TimeMachineItemUsing();
		}
		
		//mammoth button
		itemSlotStyle.active.background = mammothActive;
		// The mammoth icon is lit only while flying, with the item allowed by the game and at
		// least one in stock.
		if(GameManager.Instance.m_canUsingMammothPowerUpItem
		   && PunchManager.Instance.m_collisionState == PunchManager.ECollisionState.eFly
		   && DataManager.Instance.MammothPowerUp != 0)
			itemSlotStyle.normal.background = mammoth_O;
		else
			itemSlotStyle.normal.background = mammoth_X;
		
		pauseBtnRect.y = playMenuGroupRect.height * 0.5f + space;
        btnString = DataManager.Instance.MammothPowerUp.ToString();

		if(currState != UIState.TUTORIAL
           &&GUI.Button(pauseBtnRect, btnString
		            , itemSlotStyle)) {
			GameManager.Instance.MammothPowerUpItemUsing();
		}
		
		//FF button
		pauseBtnRect.y = Screen.height * (600.0f/ 640.0f) - pauseBtnRect.height;
		
		//If the statement valid is not, the bFFSwitch tends to wait till valid.
		//In this case, If the phase is ended in the tutorial phase, It can not be resumed forcely(pause button?)
		if(bFFSw && PunchManager.Instance.m_collisionState == PunchManager.ECollisionState.eReady)
		{
			bFFSw = false;
			GameManager.Instance.m_isFastForward = false;
			FFBtnStyle.normal.background = Resources.Load("UI/Textures/Play/x2Normal") as Texture2D;
			Time.timeScale = 1.0f;
			Time.fixedDeltaTime = 0.02f * Time.timeScale;
		}
		// The toggle acts only while flying. Because the button is evaluated first, clicks in
		// other states are consumed with no effect. The physics step stays at 0.02 s in both
		// modes.
		if(currState != UIState.TUTORIAL
           && GUI.Button( pauseBtnRect, string.Empty, FFBtnStyle)
		   && PunchManager.Instance.m_collisionState == PunchManager.ECollisionState.eFly)
		{
			if(bFFSw) {
				bFFSw = false;
				GameManager.Instance.m_isFastForward = false;
				FFBtnStyle.normal.background = Resources.Load("UI/Textures/Play/x2Normal") as Texture2D;
				Time.timeScale = 1.0f;
				Time.fixedDeltaTime = 0.02f * Time.timeScale;
			} else {
				bFFSw = true;
				GameManager.Instance.m_isFastForward = true;
				FFBtnStyle.normal.background = Resources.Load("UI/Textures/Play/x2Active") as Texture2D;
				Time.timeScale = 2.0f;
				Time.fixedDeltaTime = 0.02f;
			}
		}

		GUI.EndGroup();
		
		
		// When the game ends outside the tutorial, the HUD slides out and the game over menu
		// follows.
		if(currState != UIState.TUTORIAL &&
           GameManager.Instance.m_gameState == GameManager.EGameState.End)
		{
			//Before Playing Animation Game over from play menu
			//closingAni->Gameover-> playingAni
			bPlayAniClose = true;
			clickedBtnState = UIState.GAMEOVER;
		}
	}
	
	//튜토리얼 명시 표시
	void TutorialStepTexts()
	{
		Rect textPos = CreateRect(rectTutoTexts);
		
		// Tutorial states with no case here, such as GameStart and MainMenu, draw no prompt.
		switch(TutorialManager.Instance.m_tutorialState)
		{
		case TutorialManager.ETutorialState.TouchStay1:
			GUI.Label(textPos, "Press and hold.",questTxtStyle);
			break;
		case TutorialManager.ETutorialState.NotTouch1:
			GUI.Label(textPos, "Release!",questTxtStyle);
			break;
		case TutorialManager.ETutorialState.Fail1:
			GUI.Label(textPos, "Try again!",questTxtStyle);
			break;
		case TutorialManager.ETutorialState.Success1:
			GUI.Label(textPos, "Good!",questTxtStyle);
			break;
		case TutorialManager.ETutorialState.TouchStay2:
			GUI.Label(textPos, "Press and hold.",questTxtStyle);
			break;
		case TutorialManager.ETutorialState.MoveTouch2:
			GUI.Label(textPos, "Drag up and down,\nAdjust the angle.",questTxtStyle);
			break;
		case TutorialManager.ETutorialState.NotTouch2:
			GUI.Label(textPos, "Release!",questTxtStyle);
			break;
		case TutorialManager.ETutorialState.Fail2:
			GUI.Label(textPos, "Try again!",questTxtStyle);
			break;
		case TutorialManager.ETutorialState.Success2:
			GUI.Label(textPos, "Nice!",questTxtStyle);
			break;
		case TutorialManager.ETutorialState.TouchStay3:
			GUI.Label(textPos, "Press and hold.",questTxtStyle);
			break;
		case TutorialManager.ETutorialState.NotTouch3:
			GUI.Label(textPos, "Release!",questTxtStyle);
			break;
		case TutorialManager.ETutorialState.Fail3:
			GUI.Label(textPos, "Try again!",questTxtStyle);
			break;
		case TutorialManager.ETutorialState.ApTouch3:
			GUI.Label(textPos, "Tap or Swipe\nthe AP gems quickly!",questTxtStyle);
			break;
		case TutorialManager.ETutorialState.Success3:
			GUI.Label(textPos, "Excellent!",questTxtStyle);
			break;
		case TutorialManager.ETutorialState.Complete:
			GUI.Label(textPos, "Congratulation!\nTutorial is complete.",questTxtStyle);
			break;
		}
	}
	
	//현재 점수 표시
	void showScore()
	{
		// The number texture holds ten digit glyphs side by side, and a digit d uses u from 0.1*d
		// with width 0.1. A score of 4052 takes the 1000 branch, drawing 4, 0, 5, 2 left to right.
		Texture2D number = Resources.Load("Textures/number") as Texture2D;
		Rect scoreRect = CreateRect(rectScoreNum);
		int scoreNum = GameManager.Instance.m_totalScore;
		int curNum = 0;
		
		// The branches run from eight digits down to one, chosen by the highest nonzero power of
		// ten, so no leading zeros are drawn.
		if(scoreNum / 10000000 > 0)
		{
			curNum = scoreNum / 10000000;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = (scoreNum % 10000000) / 1000000;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = ((scoreNum % 10000000) % 1000000) / 100000;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = (((scoreNum % 10000000) % 1000000) % 100000) / 10000;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = ((((scoreNum % 10000000) % 1000000) % 100000) % 10000) / 1000;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = (((((scoreNum % 10000000) % 1000000) % 100000) % 10000) % 1000) / 100;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = ((((((scoreNum % 10000000) % 1000000) % 100000) % 10000) % 1000) % 100) / 10;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = (((((scoreNum % 10000000) % 1000000) % 100000) % 10000) % 1000) % 100 % 10;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
		}
		else if(scoreNum / 1000000 > 0)
		{
			curNum = scoreNum / 1000000;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = (scoreNum % 1000000) / 100000;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = ((scoreNum % 1000000) % 100000) / 10000;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = (((scoreNum % 1000000) % 100000) % 10000) / 1000;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = ((((scoreNum % 1000000) % 100000) % 10000) % 1000) / 100;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = (((((scoreNum % 1000000) % 100000) % 10000) % 1000) % 100) / 10;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = (((((scoreNum % 1000000) % 100000) % 10000) % 1000) % 100) % 10;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
		}
		else if(scoreNum / 100000 > 0)
		{
			curNum = scoreNum / 100000;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = (scoreNum % 100000) / 10000;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = ((scoreNum % 100000) % 10000) / 1000;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = (((scoreNum % 100000) % 10000) % 1000) / 100;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = ((((scoreNum % 100000) % 10000) % 1000) % 100) / 10;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = (((((scoreNum % 100000) % 10000) % 1000) % 100) % 10);
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
		}
		else if(scoreNum / 10000 > 0)
		{
			curNum = scoreNum / 10000;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = (scoreNum % 10000) / 1000;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = ((scoreNum % 10000) % 1000) / 100;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = (((scoreNum % 10000) % 1000) % 100) / 10;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = (((scoreNum % 10000) % 1000) % 100) % 10;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
		}
		else if(scoreNum / 1000 > 0)
		{
			curNum = scoreNum / 1000;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = (scoreNum % 1000) / 100;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = ((scoreNum % 1000) % 100) / 10;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = ((scoreNum % 1000) % 100) % 10;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
		}
		else if(scoreNum / 100 > 0)
		{
			curNum = scoreNum / 100;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = (scoreNum % 100) / 10;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = (scoreNum % 100) % 10;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
		}
		else if(scoreNum / 10 > 0)
		{
			curNum = scoreNum / 10;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = scoreNum % 10;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
		}
		else
		{
			// A single digit, including 0, which uses u = 0.
			GUI.DrawTextureWithTexCoords(scoreRect, number, new Rect(0.1f * scoreNum, 0.0f, 0.1f, 1.0f));
		}
	}
	
	//달성한 AP 표시
	void showGetAP()
	{
		// All coordinates below are relative to the scaled rectGetAp group.
		GUI.BeginGroup(CreateRect(rectGetAp));
		
		Texture2D number = Resources.Load("Textures/AP_number") as Texture2D;
		
		Rect scoreRect = CreateRect(new Rect(60.0f, 12.0f, 27.0f, 27.0f));
		
		int scoreNum = GameManager.Instance.m_totalAngryPoint;
		
		if(scoreNum / 1000 > 0)
		{
			int curNum = scoreNum / 1000;
			GUI.DrawTextureWithTexCoords(scoreRect, number, 
			                             new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = (scoreNum % 1000) / 100;
			// In the three- and four-digit branches each digit moves right by the digit width
			// minus 3 pixels, so the glyphs overlap slightly. The two-digit branch moves by the
			// full width.
			scoreRect.x += scoreRect.width - 3.0f;
			GUI.DrawTextureWithTexCoords(scoreRect, number, 
			                             new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = ((scoreNum % 1000) % 100) / 10;
			scoreRect.x += scoreRect.width - 3.0f;
			GUI.DrawTextureWithTexCoords(scoreRect, number, 
			                             new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = ((scoreNum % 1000) % 100) % 10;
			scoreRect.x += scoreRect.width - 3.0f;
			GUI.DrawTextureWithTexCoords(scoreRect, number, 
			                             new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
		}
		else if(scoreNum / 100 > 0)
		{
			int curNum = scoreNum / 100;
			GUI.DrawTextureWithTexCoords(scoreRect, number, 
			                             new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = (scoreNum % 100) / 10;
			scoreRect.x += scoreRect.width - 3.0f;
			GUI.DrawTextureWithTexCoords(scoreRect, number, 
			                             new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = (scoreNum % 100) % 10;
			scoreRect.x += scoreRect.width - 3.0f;
			GUI.DrawTextureWithTexCoords(scoreRect, number, 
			                             new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
		}
		else if(scoreNum / 10 > 0)
		{
			int curNum = scoreNum / 10;
			GUI.DrawTextureWithTexCoords(scoreRect, number, 
			                             new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
			
			curNum = scoreNum % 10;
			scoreRect.x += scoreRect.width;
			GUI.DrawTextureWithTexCoords(scoreRect, number, 
			                             new Rect(0.1f * curNum, 0.0f, 0.1f, 1.0f));
		}
		else
		{
			GUI.DrawTextureWithTexCoords(scoreRect, number, 
			                             new Rect(0.1f * scoreNum, 0.0f, 0.1f, 1.0f));
		}
		
		GUI.EndGroup();
	}

	void QuestWinAnimation()
	{
		// Once triggered, the window always runs down, hold, up. The down phase starts whenever
		// the up phase is not active.
		if(!questWinAniUp)
			questWinAniDown = true;
		
		if (questWinAniDown)
		{
			// Slides from -200 to 0 at 200 pixels of real time per second, which takes 1 s.
			if(questAniPos < 0.0f)
			{
				questAniPos += playAniSpd * Time.deltaTime/Time.timeScale;
			}
			else
			{
				if(questAniPos >= 0.0f)
					questAniPos = 0.0f;
				
				questWinAniDown = false;
				questWinAniUp = true;		//Next, Floating animation.
				wait_time = 0.0f;
			}
		}
		else if(questWinAniUp)
		{
			wait_time += Time.deltaTime * Time.timeScale;
			
			// After the hold, the window slides back to -200 and the flags that kept it open are
			// cleared.
			if(wait_time > 4.0f)
			{
				if(questAniPos > -200.0f)
				{
					questAniPos -= playAniSpd * Time.deltaTime/Time.timeScale;
				}
				else
				{
					//In case, achivement quest
					questWinAniUp = false;
					QuestManager.Instance.successQuest = false;
					//In case, new record high score,flight distance
					bNewRecord = false;
					// Only the first set record flag is cleared. Its latch stays set, so a
					// different kind of record can announce itself next.
					if(bNewHighScore)
						bNewHighScore = false;
					else if(bNewHighFlightDistance)
						bNewHighFlightDistance = false;
					else if(bNewMostAp)
						bNewMostAp = false;
				}
			}
		}
	}
	
	//앵그리 게이지 표시
	void DrawAngryGuage()
	{
		float anim_pos = 0.0f;
		// The gauge slides with the HUD only when play was entered from the main menu.
		if(prevState == UIState.MAINMENU)
			anim_pos = playAniPos;
		else
			anim_pos = 0.0f;
		Rect playMenuGroupRect = CreateRect(new Rect(anim_pos, 20.0f, 140.0f, 346.0f));
		GUI.BeginGroup(playMenuGroupRect);
		
		int life = GameManager.Instance.m_lifeNumber;
		
		//Life display
		//a box
		GUI.Box(CreateRect(new Rect(20.0f, 0.0f, 106.0f, 290.0f)),string.Empty, angryGuage[0]);

		//inner frame
		GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

		// Seven lives fill 164 units, so each life is 164/7 = 23.428572 units. With 4 lives the
		// group starts at 98 + 3 × 23.43 = 168.3 and is 93.7 units tall. The label is shifted up
		// by the same 70.3, so the bottom of the fill stays anchored.
		GUI.BeginGroup(CreateRect(new Rect(33.0f, 98.0f + (7 - life) * 23.428572f,
			33.0f, 164.0f * (life / 7.0f))));

		GUI.Label(CreateRect(new Rect(0.0f, -(7 - life) * 23.428572f, 33.0f, 164.0f)), string.Empty, angryGuage[1]);
		GUI.EndGroup();
		

		//gray el
		GUI.BeginGroup(CreateRect(new Rect(75.0f,
		                                   274.0f - 140.0f/GameManager.Instance.m_maxAngryGuage 
		                                   * GameManager.Instance.m_curAngryGuage
		                                    ,
		                                   22.0f, 
		                                   140.0f/GameManager.Instance.m_maxAngryGuage 
		                                   * GameManager.Instance.m_curAngryGuage)));
		
		GUI.Label(CreateRect(new Rect(0.0f, 
		                              0.0f - (140.0f * ((GameManager.Instance.m_maxAngryGuage - GameManager.Instance.m_curAngryGuage)
		                                                / GameManager.Instance.m_maxAngryGuage)), 
		                              22.0f, 140.0f)), 
		               string.Empty, angryGuage[3]);
		GUI.EndGroup();
		//red el
		GUI.Label(CreateRect(new Rect(20.0f, 0.0f, 106.0f, 290.0f)), string.Empty, angryGuage[2]);
		
		//gray frame
		if(GameManager.Instance.m_isAngryBABA)
		{
			// While angry, the frame's alpha swings between 0.5 and 0.9 at 0.5 per second.
			if(myColor.a <= 0.5f)
				bFlag = true;
			else if(myColor.a >= 0.9f)
				bFlag = false;
			
			if(bFlag)
				myColor.a +=  0.5f * Time.deltaTime;
			else
				myColor.a -= 0.5f * Time.deltaTime;
			
			GUI.color = myColor;
			
			GUI.Box(CreateRect(new Rect(20.0f, 0.0f, 106.0f, 290.0f)), string.Empty, angryGuage[4]);
		}
		else
		{
			// Leaving the angry state resets the color and isFull, so the next angry phase fires
			// the burst again.
			myColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			isFull = false;
		}
		
		GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		GUI.EndGroup();
		
		//Full Effect
		if(GameManager.Instance.m_isAngryBABA && !isFull)
		{
			isFull = true;
			bFull = true;
		}
		
		// The burst grows each overflow side by 6 on every OnGUI call. It ends after 51 calls,
		// when left exceeds 300 (6 × 51 = 306), and then the sides reset to 0.
		if(bFull)
		{
			fullEffect.overflow.left += 6;
			fullEffect.overflow.right += 6;
			fullEffect.overflow.bottom += 6;
			fullEffect.overflow.top += 6;
			GUI.Box(CreateRect(rectFullEffect), string.Empty, fullEffect);
			if(fullEffect.overflow.left > 300)
			{
				fullEffect.overflow.left = 0;
				fullEffect.overflow.right = 0;
				fullEffect.overflow.bottom = 0;
				fullEffect.overflow.top = 0;
				bFull = false;
			}
		}
	}
	
	//Android back Button이 눌렸을 때, 확인 윈도우 표시
	void AskExitWindow()
	{
        const string text = "Do you want to Exit?";
		GUI.depth = 0;
		Rect winRect = CreateRect(rectExitWinow);
		GUI.BeginGroup(winRect);

		GUI.Box(new Rect(0.0f, 0.0f, winRect.width, winRect.height), string.Empty, exitWindowStyle);
		GUI.Label(new Rect(0, winRect.height * 0.15f, winRect.width, winRect.height * 0.3f), text, exitTxtStyle);

		Rect btn1 = CreateRect(rectExitWinBtns[0]);
		if(GUI.Button(btn1, string.Empty, exitBtnStyle[0]))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			// Closing the prompt also re-enables the main menu buttons.
			bBackButtonPressed = false;
		}
		
		Rect btn2 = CreateRect(rectExitWinBtns[1]);
		
		if(GUI.Button(btn2, string.Empty, exitBtnStyle[1]))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			Application.Quit();
		}
		
		GUI.EndGroup();
	}
	//Quest(Complete) Window
	void DrawQuestWindow()
	{
		float questWinWidth = Screen.width * (470.0f/ 960.0f);
		float questWinHeight = Screen.height * (124.0f/ 640.0f);
		// Centered horizontally. Its y is questAniPos in pixels, not design units.
		Rect questRect = new Rect(Screen.width * (480.0f/ 960.0f) - questWinWidth * 0.5f, 
		                          questAniPos, 
		                          questWinWidth, 
		                          questWinHeight);
		GUI.depth = 0;
		GUI.BeginGroup(questRect);

		GUI.Box(new Rect(0, 0, questWinWidth, questWinHeight), string.Empty, questWinStyle);

		
		// A record message takes precedence over quest text when both are pending.
		if(bNewRecord)
		{
			string strRecord = string.Empty;
			if(bNewHighScore)
				strRecord = "New record High Score!!";
			else if(bNewHighFlightDistance)
				strRecord = "New record Longest Distance!!";
			else if(bNewMostAp)
				strRecord = "New record Most AP!!";
			
			GUI.Label(new Rect(0, questWinHeight * 0.25f, questWinWidth, questWinHeight * 0.5f), strRecord, questTxtStyle);
		}
		else if(QuestManager.Instance.successQuest == true)
		{
			// The text shown is for index questNum - 1.
			GUI.Label(new Rect(0, questWinHeight * 0.25f, questWinWidth, questWinHeight * 0.5f), QuestManager.Instance.GetQuestContent(QuestManager.Instance.questNum -1), questTxtStyle);
		}
		
		GUI.EndGroup();
	}
}
