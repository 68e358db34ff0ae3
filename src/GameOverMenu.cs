/*
 * Shows the end-of-run score screen whenever AngryBabaUI is in GAMEOVER. The panel slides in from
 * the right after startAnimation, totals are re-read from GameManager on each draw, and three
 * buttons switch to the store, retry, or the main menu. Layout is written in 960x640 reference
 * units, and CreateRect scales it to the real screen.
 */
using UnityEngine;

public class GameOverMenu : MonoBehaviour 
{

	public Rect rectGroupInput;
	private Rect rectGroup;
	public Rect[] rectScore;

	public GameObject mainMenuObj;
	public GameObject storeObj;

	// 3GB조건 만족을 위해 폰트로 스타일 구현
	public Font _3gFont;
	public Font _4gFont;

	private AngryBabaUI mainScript;
	private StoreMenu storeScript;

	// 측정 결과 화면 스타일
	public GUIStyle scoreBackStyle;
	public GUIStyle scoreLabel;
	public GUIStyle[] scoreButton;

	// 최종 결과
	private int score;
	private int angryPoint;
	private int distance;
	private AngryBabaUI.UIState currState;

	private string strScore;
	private string strAp;
	private string strDistance;
	
	// 화면 애니메이션 조정
	private float aniOriginPosX;
	private float aniSpd = 500;
	public bool bAniPlay;
	public float aniX;


	void Start () 
	{
		// Scaled once, here; afterwards the animation changes only its x.
		rectGroup = CreateRect(rectGroupInput);
		aniOriginPosX = 470;


		mainMenuObj = GameObject.Find("angryBabaUI");
		storeObj = GameObject.Find("storeMenu");
		mainScript = mainMenuObj.GetComponent<AngryBabaUI>();
		storeScript = storeObj.GetComponent<StoreMenu>();

		// Screens narrower than 800 pixels get _3gFont.
		if(Screen.width<800)
		{
			scoreLabel.font = _3gFont;
		}
		else
		{
			scoreLabel.font = _4gFont;
		}
	}

	void Update()
	{

	}

	void OnGUI()
	{
		// The state is polled on every GUI call rather than pushed into this menu.
		currState = mainScript.currState;
		
		// The slide advances before the draw, so it keeps running even while another state is
		// shown.
		if(bAniPlay)
			DrawScoreMenuAnimation();

		if(currState == AngryBabaUI.UIState.GAMEOVER)
		{
			DrawScoreMenu();
		}
	}

	private Rect CreateRect(Rect rectInput)
	{
		Rect rect = new Rect(0,0,0,0);
		// Example: a reference x of 480 on a 1920-pixel-wide screen gives 1920 * 0.5 = 960.
		rect.x = Screen.width * (rectInput.x / 960f);
		rect.y = Screen.height * (rectInput.y / 640f);
		rect.width = Screen.width * (rectInput.width / 960f);
		rect.height = Screen.height * (rectInput.height / 640f);
		return rect;
	}


	//gameOverMenu 활성화
	public void startAnimation()
	{
		bAniPlay = true;
		// Reference x 960 is the right screen edge, so the panel starts out of view.
		aniX = 960f;
	}

	//4.측정결과 화면 애니메이션
	private void DrawScoreMenuAnimation()
	{		
		// At 500 units per second, the trip from 960 to 470 (490 units) takes just under a second.
		// The first call that finds aniX below 470 snaps it back to 470 and stops.
		if(aniX >= aniOriginPosX)
		{
			aniX -= aniSpd * Time.deltaTime;
			rectGroup.x = Screen.width * (aniX / 960f);
		}

		else if(aniX <= aniOriginPosX)
		{
			aniX = aniOriginPosX;
			rectGroup.x = Screen.width * (aniX / 960f);
			bAniPlay = false;
		}
	}
	private void DrawScoreMenu()
	{
		// These are read on every draw, so the labels follow GameManager while the screen is open.
		score = GameManager.Instance.m_totalScore;
		angryPoint = GameManager.Instance.m_totalAngryPoint;
		distance = GameManager.Instance.m_totalDistance;

		strScore = score.ToString();
		strAp = angryPoint.ToString();
		strDistance = distance.ToString();



		GUI.BeginGroup(rectGroup);

		GUI.Box(CreateRect(new Rect(60f,0f,430f,640f)),"", scoreBackStyle);


		// Records GAMEOVER as the previous state, switches to STORE, and starts the store's own
		// slide-in.
		if(GUI.Button(CreateRect(new Rect(20f,180f,116f,120f)), "", scoreButton[1]))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.Button);

			mainScript.currState = AngryBabaUI.UIState.STORE;
			mainScript.prevState = AngryBabaUI.UIState.GAMEOVER;

			storeScript.startAnimation();
		}

		GUI.Label(CreateRect(rectScore[0]),strScore,scoreLabel);
		GUI.Label(CreateRect(rectScore[1]),strDistance,scoreLabel);
		GUI.Label(CreateRect(rectScore[2]),strAp,scoreLabel);
		
		// After a tutorial run, retry only returns to the TUTORIAL state. Otherwise it opens the
		// play menu and starts a new game.
		if(GUI.Button(CreateRect(new Rect(132.5f,420f,286f,70f)), "", scoreButton[2]))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);

			if(mainScript.prevState == AngryBabaUI.UIState.TUTORIAL)
			{
				mainScript.currState = AngryBabaUI.UIState.TUTORIAL;
			}

			else
			{
				mainScript.openPlayMenuAnimation();
				GameManager.Instance.StartGame();
			}

		}
		
		if(GUI.Button(CreateRect(new Rect(132.5f,510f,286f,70f)), "", scoreButton[3]))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.Button);
			mainScript.openingAnimation();
			GameManager.Instance.MainMenu();

			System.GC.Collect();
		}
		GUI.EndGroup();
	}
}
