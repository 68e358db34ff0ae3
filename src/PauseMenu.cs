/*
 * Pause overlay: when PauseMenu's owner reports PAUSE, it draws a centred "PAUSE" label and a
 * column of icon buttons that slides in from the right. GameManager.Pause is called only when that
 * slide ends. Resume slides the column back out, and once it is off screen the tutorial or the
 * play menu is reopened according to AngryBabaUI.prevState. All the buttons share one GUIStyle,
 * whose textures are swapped before each one is drawn.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour 
{
	public Rect rectGroupInput;
	private Rect rectGroup;

	private AngryBabaUI.UIState currState;

	public GameObject mainMenuObj;
	private AngryBabaUI mainScript;

	public Font _3gFont;
	public Font _4gFont;
	public GUIStyle label;
	private float aniOriginPos;
	public GUIStyle pauseMenuIcon;
	/// <summary>
	/// bAniPlay drives the slide-in; bAniResume drives the slide-out. The start and resume methods
	/// set them.
	/// </summary>
	private bool bAniResume;
	public bool bAniPlay;
	public float aniX;
	private float aniSpd = 200;

	private bool switchSound;

	//아이콘 이미지
	public Texture2D resumeNormal;
	public Texture2D resumeActive;
	public Texture2D restartNormal;
	public Texture2D restartActive;
	public Texture2D goMainNormal;
	public Texture2D goMainActive;
	public Texture2D soundOn;
	public Texture2D soundOff;

	void Start () 
	{
		rectGroup = CreateRect(rectGroupInput);
		bAniResume = false;

		mainMenuObj = GameObject.Find("angryBabaUI");
		mainScript = mainMenuObj.GetComponent<AngryBabaUI>();

		switchSound = SoundManager.Instance.bSoundOn;
		// In reference units; at aniSpd 200, the 90-unit slide from 960 takes about 0.45 seconds.
		aniOriginPos = 870;

		if(Screen.width<800)
		{
			label.font = _3gFont;
		}

		else
		{
			label.font = _4gFont;
		}
	}


	void OnGUI()
	{
		currState = mainScript.currState;
		
		if(bAniPlay || bAniResume)
			pauseMenuAnimation();

		if(currState == AngryBabaUI.UIState.PAUSE)
		{
			float sizeX = Screen.width * 0.2f;
			float sizeY = Screen.height * 0.2f;

			// The label box is 20% of the screen in each direction, offset by half its size so it
			// is centred.
			GUI.Label(new Rect(Screen.width * 0.5f - sizeX * 0.5f, Screen.height * 0.5f - sizeY * 0.5f,sizeX,sizeY), "PAUSE", label);			
			DrawPauseMenu();
		}
	}

	private Rect CreateRect(Rect rectInput)
	{
		Rect rect = new Rect(0,0,0,0);
		rect.x = Screen.width * (rectInput.x / 960f);
		rect.y = Screen.height * (rectInput.y / 640f);
		rect.width = Screen.width * (rectInput.width / 960f);
		rect.height = Screen.height * (rectInput.height / 640f);
		return rect;
	}
	
	//3.PAUSE MENU 애니메이션
	private void pauseMenuAnimation()
	{
		if(bAniPlay)
		{		
			if(aniX >= aniOriginPos)
			{
				// Dividing by timeScale turns scaled frame time back into real time, so the slide
				// speed stays steady while game time is slowed.
				aniX -= aniSpd * Time.deltaTime / Time.timeScale;
				rectGroup.x = Screen.width * (aniX / 960f);
			}
			
			else if(aniX <= aniOriginPos)
			{
				aniX = aniOriginPos;
				rectGroup.x = Screen.width * (aniX / 960f);
				bAniPlay = false;

				// The game keeps running during the slide-in and is paused only here, after the
				// panel settles.
				GameManager.Instance.Pause();
			}
		}
		else if(bAniResume)
		{
			if(aniX <= 960f)
			{
				aniX += aniSpd * Time.deltaTime / Time.timeScale;
				rectGroup.x = Screen.width * (aniX / 960f);
			}
			
			else if(aniX >= 960f)
			{
				aniX = 960f;
				rectGroup.x = Screen.width * (aniX / 960f);
				bAniResume = false;
				if(mainScript.prevState == AngryBabaUI.UIState.TUTORIAL)
				{
					// The return target is chosen only after the slide-out reaches 960. Outside
					// the tutorial, prevState becomes PAUSE first.
					mainScript.openTutorialAnimation();
				}

				else
				{
					mainScript.prevState = AngryBabaUI.UIState.PAUSE;
					mainScript.openPlayMenuAnimation();
				}


			}
		}
	}

	//PAUSE MENU 활성화
	public void startAnimation()
	{
		bAniPlay = true;
		aniX = 960f;
	}

	//PAUSE MENU 애니메이션
	public void resumeAnimation()
	{
		bAniResume = true;
		aniX = aniOriginPos;
	}
	
	// 아이콘 이미지 로드
	void LoadIconImages() 
	{
		// Resources.Load returns null for a missing path, which would leave that icon blank.
		resumeNormal = (Texture2D)Resources.Load("UI/Textures/Pause/resumeNormal");
		resumeActive = (Texture2D)Resources.Load("UI/Textures/Pause/resumeActive");
		restartNormal = (Texture2D)Resources.Load("UI/Textures/Pause/restartNormal");
		restartActive = (Texture2D)Resources.Load("UI/Textures/Pause/restartActive");
		goMainNormal = (Texture2D)Resources.Load("UI/Textures/Pause/goMainNormal");
		goMainActive = (Texture2D)Resources.Load("UI/Textures/Pause/goMainActive");
		soundOn = (Texture2D)Resources.Load("UI/Textures/Pause/soundOn");
		soundOff = (Texture2D)Resources.Load("UI/Textures/Pause/soundOff");		
	}

	private void DrawPauseMenu()
	{
		float keyHeight = 0f;
		
		GUI.BeginGroup(rectGroup);
		
		//RESUME
		Rect rectButton = CreateRect(new Rect(0f,0f,70f,70f));
		// Because pauseMenuIcon is shared, each button must set both of its backgrounds before
		// GUI.Button is called.
		pauseMenuIcon.normal.background = resumeNormal;
		pauseMenuIcon.active.background = resumeActive;
		if(GUI.Button(rectButton,"",  pauseMenuIcon))
		{
			resumeAnimation();

			if(mainScript.prevState == AngryBabaUI.UIState.TUTORIAL)
			{
				GameManager.Instance.ResumeTraining();
			}
			else
			{
				GameManager.Instance.Resume();
			}
		}
		
		//RESTART
		if(mainScript.prevState == AngryBabaUI.UIState.TUTORIAL)
		{
			pauseMenuIcon.normal.background = restartActive;	
		}
		else
		{
			pauseMenuIcon.normal.background = restartNormal;
		}
		pauseMenuIcon.active.background = restartActive;
		// 1/64 of the screen height, the same as 10 of the 640 reference units.
		keyHeight = Screen.height*0.015625f;
		// Restart sits just above the group's vertical centre and exit just below it, separated by
		// keyHeight. Resume is at the top and the sound toggle at the bottom.
		rectButton.y = rectGroup.height*0.5f - (rectButton.height + keyHeight);
		if(GUI.Button(rectButton,"",  pauseMenuIcon)&& mainScript.prevState != AngryBabaUI.UIState.TUTORIAL)
		{
			resumeAnimation();
			GameManager.Instance.StartGame();
		}
		
		//EXIT
		pauseMenuIcon.normal.background = goMainNormal;
		pauseMenuIcon.active.background = goMainActive;
		rectButton.y = rectGroup.height*0.5f + keyHeight;
		if(GUI.Button(rectButton,"",  pauseMenuIcon))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.Button);

			mainMenuObj.GetComponent<AngryBabaUI>().openingAnimation();
			// Destroys the tutorial's current motion object before returning to the main menu.
			Destroy(TutorialManager.Instance.m_curMotion);
			GameManager.Instance.MainMenu();
		}
		
		//MUTE
		switchSound = SoundManager.Instance.bSoundOn;
		
		if(switchSound)
		{	
			pauseMenuIcon.normal.background = soundOn;
			pauseMenuIcon.active.background = soundOff;
		}
		
		else
		{
			pauseMenuIcon.normal.background = soundOff;
			pauseMenuIcon.active.background = soundOn;
		}
		
		rectButton.y = rectGroup.height - rectButton.height;
		if(GUI.Button(rectButton, "", pauseMenuIcon)) 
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

}
