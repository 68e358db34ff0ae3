/*
 * Statistics page, drawn while the state is STATS after a slide-in from the right. ReadRecords
 * copies ten values from DataManager into strings, and the draw places them in rectTexts over five
 * layered boxes. The close button returns to the opening screen and forces a garbage collection.
 */
using UnityEngine;

public class StatsMenu : MonoBehaviour 
{
	public Rect rectGroupInput;
	private Rect rectGroup;

	// 세팅
	public Rect[] rectLayers;
	public Rect[] rectTexts;
	public Rect rectButton;
	private AngryBabaUI.UIState currState;

	public GameObject mainMenuObj;
	private AngryBabaUI mainScript;

	// 화면 스타일 지정
	public GUIStyle menuBack;
	public GUIStyle[] statsLayers;
	public GUIStyle textStyle;

	// 게임센터 버튼
	public GUIStyle gameCenterBtnStyle;
	public GUIStyle closeBtnStyle;
  

	// 폰트 스타일 지정
	public Font _3gFont;
	public Font _4gFont;

	// 화면 애니메이션
	private float aniOriginPos;
	/// <summary>
	/// aniOriginPos is never assigned, so the panel slides from 960 to 0, which takes about 1.4
	/// seconds at this speed.
	/// </summary>
	private float aniSpd = 700;
	public bool bAniPlay;
	public float aniX;

	// 기록들
	private string[] records = new string[10];



	void Start () 
	{
		rectGroup = CreateRect(rectGroupInput);

		// Records are read only here in this class, so they stay as they were at Start unless
		// ReadRecords, which is public, is called again.
		ReadRecords();
		mainMenuObj = GameObject.Find("angryBabaUI");
		mainScript = mainMenuObj.GetComponent<AngryBabaUI>();

		if(Screen.width<800)
		{
			textStyle.font = _3gFont;
		}	
		else
		{
			textStyle.font = _4gFont;
		}
	}

	void OnGUI()
	{
		currState = mainScript.currState;
		
		if(bAniPlay)
			statsMenuAnimation();

		if(currState == AngryBabaUI.UIState.STATS)
		{
			DrawStatsPage();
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

	public void startAnimation()
	{
		bAniPlay = true;
		aniX = 960f;
	}

	//5.통계화면 애니메이션
	private void statsMenuAnimation()
	{		
		if(aniX >= aniOriginPos)
		{
			aniX -= aniSpd * Time.deltaTime;
			rectGroup.x = Screen.width * (aniX / 960f);
		}
		
		else if(aniX <= aniOriginPos)
		{
			aniX = aniOriginPos;
			rectGroup.x = Screen.width * (aniX / 960f);
			bAniPlay = false;
		}
	}


	private void DrawStatsPage()
	{			

		GUI.BeginGroup(rectGroup);
		GUI.Box(CreateRect(new Rect(15f,15f,930f,610f)),"", menuBack);


		//기본세팅
		for(int i = 0; i < 5; ++i)
		{
			GUI.Box(CreateRect(rectLayers[i]),"", statsLayers[i]);
		}

		for(int i = 0; i < 10; ++i)
		{
			GUI.Label(CreateRect(rectTexts[i]),records[i], textStyle);		
		}


		//CLOSE
		
		if(GUI.Button(CreateRect(new Rect(895f,5f,60f,60f)), "", closeBtnStyle))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.Button);
			mainScript.openingAnimation();

			// A forced collection right after leaving the page.
			System.GC.Collect();
		}

		GUI.EndGroup();
		
	}

	public void ReadRecords()
	{
		records[0] = DataManager.Instance.HighScore.ToString();
		records[1] = DataManager.Instance.HighDistance.ToString();
		records[2] = DataManager.Instance.HighAngryPoint.ToString();
		records[3] = DataManager.Instance.GameCount.ToString();
		records[4] = DataManager.Instance.PelicanCount.ToString();					
		records[5] = DataManager.Instance.TurtleCount.ToString();					
		records[6] = DataManager.Instance.RayCount.ToString();					
		records[7] = DataManager.Instance.MoonCount.ToString();					
		records[8] = DataManager.Instance.JupiterCount.ToString();					
		records[9] = DataManager.Instance.RayHitCount.ToString();					
	}
}
