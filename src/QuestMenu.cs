/*
 * Quest list page, drawn while the state is QUEST after a slide-in from the right. Its 55 quests
 * fill a horizontally scrolling view in columns of four. Each quest shows an icon marking
 * completion, read from PlayerPrefs key "Quest" plus its index, and text supplied by QuestManager.
 * Dragging a finger inside the panel scrolls the view, and the close button returns to the opening
 * screen.
 */
using UnityEngine;

public class QuestMenu : MonoBehaviour 
{
	public Rect rectGroupInput;
	private Rect rectGroup;
	private Rect scrollViewRect;
	private Rect scrollRect;

	// 퀘스트 달성도 표시
	public Rect[] rectQuestState;

	private AngryBabaUI.UIState currState;

	public GameObject mainMenuObj;
	private AngryBabaUI mainScript;
	public Vector2 scrollPosition;

	// 화면 스타일 지정
	public GUIStyle menuBack;
	public GUIStyle label;
	public GUIStyle questIcon;
	public GUIStyle[] questContents;
	public GUIStyle questReward;

	public GUIStyle closeBtnStyle;

	public GUISkin mySkin;

	// 폰트 스타일 지정
	public Font _3gFont;
	public Font _4gFont;

	// 화면 애니메이션
	private float aniOriginPos;
	private float aniSpd = 700;
	public bool bAniPlay;
	public float aniX;

	private Texture2D questNormal;
	private Texture2D questComplete;

	// 퀘스트 총 갯수
	private int MaxQuest = 55;

	void Start () 
	{

		rectGroup = CreateRect(rectGroupInput);
		scrollPosition = Vector2.zero;
		scrollViewRect = CreateRect(new Rect(60f,160f,810f,420f));
		// Each 810-unit page holds two columns of four, or 8 quests. Ceil(55 / 8) = 7 pages gives
		// a content width of 5670 reference units.
		scrollRect = CreateRect(new Rect(60f,160f,810f*Mathf.Ceil(MaxQuest/8f),370f));


		mainMenuObj = GameObject.Find("angryBabaUI");
		mainScript = mainMenuObj.GetComponent<AngryBabaUI>();

		LoadQuestIcons();

		if(Screen.width<800)
		{
			questContents[0].font = _3gFont;
			questContents[1].font = _3gFont;
		}	
		else
		{
			questContents[0].font = _4gFont;
			questContents[1].font = _4gFont;
		}

	}	
	
	void OnGUI()
	{
		currState = mainScript.currState;
		
		if(bAniPlay)
			questMenuAnimation();

		if(currState == AngryBabaUI.UIState.QUEST)
		{
			DrawQuestPage();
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

	//7.퀘스트 화면 애니메이션
	private void questMenuAnimation()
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


	// 터치로 스크롤
	private void TouchScroll()
	{
		// Acts only on the first touch, only while it moves, and only inside rectGroup.
		// Screen.height minus y converts bottom-origin touch coordinates into GUI's top-origin
		// space.
		if(Input.touchCount>0)
		{
			if(Input.GetTouch(0).phase==TouchPhase.Moved)
			{
				if(Input.GetTouch(0).position.x>rectGroup.x)
				{
					if(Screen.height-Input.GetTouch(0).position.y>rectGroup.y)
					{
						if(Input.GetTouch(0).position.x<rectGroup.x+rectGroup.width)
						{
							if(Screen.height-Input.GetTouch(0).position.y<rectGroup.y+rectGroup.height)
							{
								Vector2 deltaPos = Input.GetTouch(0).deltaPosition;
								// The view scrolls opposite to the finger at one fifth of the
								// distance: a 50-pixel drag left adds 10 to the scroll x.
								scrollPosition += -deltaPos * 0.2f;
							}
						}
					}
				}
			}
		
		}
	}
	// 퀘스트 아이콘 로드
	private void LoadQuestIcons()
	{
		questNormal = (Texture2D)Resources.Load("UI/Textures/Quest/Quest_X");		
		questComplete = (Texture2D)Resources.Load("UI/Textures/Quest/Quest_O");		
	}

	private void DrawQuestPage()
	{			

		GUI.BeginGroup(rectGroup);
		GUI.Box(CreateRect(new Rect(15f,15f,930f,610f)),"", menuBack);
		GUI.Label(CreateRect(new Rect(60f,60f,211f,71f)),"", label);

		// Runs before BeginScrollView, so this frame's drag is already applied to the view.
		TouchScroll();
		// 퀘스트 수만큼 창 만듬
		GUI.skin.horizontalScrollbar.normal.background = null;
		GUI.skin.horizontalScrollbarThumb.normal.background = null;
		scrollPosition = GUI.BeginScrollView(scrollViewRect, scrollPosition, scrollRect, false,false);
		float keyHeight = Screen.height*0.015625f;
		Rect IconRect = CreateRect(new Rect(60f,180f,83f,82f));
		Rect TextRect = CreateRect(new Rect(153f,180f,305f,82f));

		for(int i=0;i<MaxQuest;i++)
		{			
			// 행렬 나눔
			if(i!=0)
			{
				// 네 개마다 다음 열로
				if(i%4==0)
				{
					IconRect.x += scrollViewRect.width * 0.5f;
					IconRect.y = Screen.height*0.28125f;
					TextRect.x += scrollViewRect.width * 0.5f;
					TextRect.y = Screen.height*0.28125f;
				}
				else
				{
					IconRect.y += IconRect.height + keyHeight;
					TextRect.y += TextRect.height + keyHeight;
				}
			}
			// 퀘스트 달성(1)/미달성(0) 여부
			int questState = PlayerPrefs.GetInt("Quest"+i.ToString());
			
			if(questState == 1)
			{
				questIcon.normal.background = questComplete;
			}
			else
			{
				questIcon.normal.background = questNormal;
			}
				GUI.Label(IconRect,"", questIcon);
			GUI.Label(TextRect,QuestManager.Instance.GetQuestContent(i), questContents[questState]);			

		}

		GUI.EndScrollView();


		//CLOSE
		
		if(GUI.Button(CreateRect(new Rect(895f,5f,60f,60f)), "", closeBtnStyle))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.Button);
			mainScript.openingAnimation();
		}

	
		// Shows the completed count over the total, for example "12 / 55".
		string completeCount = QuestManager.Instance.QuestCompleteCount.ToString();
		GUI.Label(CreateRect(rectQuestState[0]), "", questReward);
		GUI.Label(CreateRect(rectQuestState[1]), completeCount + " / " + MaxQuest.ToString(), questContents[0]);

		GUI.EndGroup();
		
	}

}
