/*
 * Draws an in-game store with Unity's immediate-mode GUI while the shared UI controller reports
 * the STORE state. The store has four tabbed pages: skill upgrades, consumable items, character
 * skins and paid AP packs. Every position is authored on a 960×640 grid and scaled to the real
 * screen by CreateRect, and each page method also sets scrollWidth for the shared horizontal
 * scroll view. Purchases spend AngryPoint held by DataManager at prices from GameManager, and a
 * shortfall raises a popup that can jump to the cash page. Skin unlock flags round-trip through
 * PlayerPrefs as a comma-separated string, and swPurchaseWindow lets outside code show wait and
 * completion overlays that block tab changes, closing and paid purchases.
 */
using UnityEngine;

public class StoreMenu : MonoBehaviour
{
	//%%%%%%%%%%%INPUT%%%%%%%%%%%%%%%%
	public Rect rectGroupInput;
	/// <summary>
	/// The public Rect fields ending in Input, along with the item and skill label rects, are in
	/// 960×640 design units and only become pixels after passing through CreateRect.
	/// </summary>
	public Rect rectTitleInput;
	public Rect rectButtonInput;
	public Rect rectApLabelInput;
	public Rect rectItemLabel;
	public Rect rectItemCount;
	public Rect rectItemBtn;
	public Rect rectItemComment;
	public Rect rectSkillComment;
	public Rect rectSkillCost;
	/// <summary>
	/// Pixel rectangle of the whole store, built once in Start; its x is overwritten by the
	/// slide-in animation.
	/// </summary>
	private Rect rectGroup;
	public Rect rectScrollViewInput;
	private Rect rectScrollView;
	/// <summary>
	/// Content width handed to BeginScrollView, at least the view's own width; scrollLength is the
	/// width the current page needs, set by the page methods.
	/// </summary>
	private float scrollWidth;
	private float scrollLength;
	
	public GUISkin mySkin;
	public GUIStyle storeBack;
	public GUIStyle storeTitle;
	
	public GUIStyle skillBtnStyle;
	public GUIStyle itemBtnStyle;
	public GUIStyle skinBtnStyle;
	public GUIStyle buyApBtnStyle;
	public GUIStyle closeBtnStyle;
	
	public GUIStyle[] skillStyle;
	public GUIStyle skillComment;
	public GUIStyle skillCost;
	
	public GUIStyle[] itemIcon;
	public GUIStyle itemCountStyle;
	public GUIStyle itemCommentStyle;
	
	public GUIStyle babaStyle;
	public GUIStyle zombieStyle;
	public GUIStyle golemStyle;
	public GUIStyle gangStyle;
	public GUIStyle robotStyle;
	
	public GUIStyle skinNameStyle;
	public GUIStyle[] skinStateBtnStyle;
	public GUIStyle skinPriceStyle;
	public GUIStyle unlockStyle;
	
	public GUIStyle[] cashStyle;
	public GUIStyle cashBuyBtn;
	
	public GUIStyle mySkill;
	public GUIStyle myMoney;
	public GUIStyle goInapp;
	
	public GUIStyle myWindowStyle;
	public GUIStyle[] popupBtnStyle;
	
	public Font _3gFont;
	public Font _4gFont;
	
	/// <summary>
	/// Refreshed from DataManager on every store pass so the AP label always shows the live
	/// balance.
	/// </summary>
	private string myMoneyTxt;

	/// <summary>
	/// Reused scratch gaps: index 0 holds a horizontal spacing, index 1 a vertical spacing, and
	/// each page recomputes the one it needs before use.
	/// </summary>
	private float [] space = new float [2];
	/// <summary>
	/// Both states are copied from the main UI script at the start of every OnGUI, so writing them
	/// here has no lasting effect.
	/// </summary>
	public AngryBabaUI.UIState prevState;
	private AngryBabaUI.UIState currState;
	public GameObject mainMenuObj;
	public GameObject gameOverObj;
	private AngryBabaUI mainScript;
	private GameOverMenu scoreScript;
	
	/// <summary>
	/// Shared by all pages; reset to zero whenever the page changes so a new page starts at its
	/// left edge.
	/// </summary>
	public Vector2 scrollPosition;
	public bool bAniPlay;
	/// <summary>
	/// Horizontal position in design units, where 960 puts the store fully off the right edge of
	/// the screen.
	/// </summary>
	public float aniX;
	private float aniSpd = 700;
	private PAGE currPage;
	private int currAP;
	/// <summary>
	/// Must match the number of SKIN values and the lengths of skinStateBtnStyle and bSkinUnlock,
	/// because DrawSkinPage indexes all of them from 0 to 4.
	/// </summary>
	private int maxSkin = 5;
	private int item_1;
	private int item_2;
	
	public Rect windowRect;
	public Rect windowBtns;
	/// <summary>
	/// Overlay flags checked after the main group is drawn; bWaitPurchase and bCompletePurchase
	/// also gate page switching, closing and cash purchases.
	/// </summary>
	private bool bPopupOn;
	private bool bConnectedPopupOn;
	private bool bWaitPurchase;
	private bool bCompletePurchase;

	/// <summary>
	/// One entry per SKIN value, where 1 means unlocked and 0 means locked; the default unlocks
	/// only the first skin.
	/// </summary>
	private int [] bSkinUnlock = new int [] {1,0,0,0,0};
	
	//%%%%%%%%%%%RESOURCE%%%%%%%%%%%%%%%%
	//SKILL
	public Texture2D skillBtnNormal;
	public Texture2D skillBtnActive;
	//ITEM
	public Texture2D itemBtnNormal;
	public Texture2D itemBtnActive;
	//SKIN
	public Texture2D skinBtnNormal;
	public Texture2D skinBtnActive;
	//CASH
	public Texture2D apBtnNormal;
	public Texture2D apBtnActive;
	//UNLOCK
	public Texture2D skinUnlockNormal;
	public Texture2D skinUnlockActive;
	//SELECTED
	public Texture2D skinSelected;
	public Texture2D skinSelectNormal;
	public Texture2D skinSelectActive;
	/// <summary>
	/// Indexed by skin number minus one, so entry 0 is the price tag for ZOMBIE and entry 3 is the
	/// one for ROBOT.
	/// </summary>
	public Texture2D[] skinPrice;
	
	public Texture2D forceNormal;
	public Texture2D forceMax;
	public Texture2D bouncyNormal;
	public Texture2D bouncyMax;
	public Texture2D timeNormal;
	public Texture2D timeMax;
	
	/// <summary>
	/// A level equal to this counts as maxed: its cost is left at 0, the max icon is shown and
	/// clicks do nothing.
	/// </summary>
	private int skillMax = 10;

	/// <summary>
	/// Target x for the slide-in in design units; the animation stops and snaps once aniX falls to
	/// or below it.
	/// </summary>
	private float aniOriginPos;
	
	/// <summary>
	/// The integer value of SKIN is the value stored in DataManager.CharMode and the index into the
	/// unlock and style arrays.
	/// </summary>
	private enum PAGE {SKILL, ITEM, SKIN, CASH};
	private enum SKIN {BABA, ZOMBIE, GOLEM, GANG, ROBOT};
	
	
	/// <summary>
	/// Needs scene objects named "angryBabaUI" and "gameoverMenu" carrying AngryBabaUI and
	/// GameOverMenu. It loads the saved skin unlock string if one exists, otherwise writes the
	/// default "1,0,0,0,0" so later loads always find the key.
	/// </summary>
	void Start()
	{
		mainMenuObj = GameObject.Find("angryBabaUI");
		gameOverObj = GameObject.Find("gameoverMenu");
		mainScript = mainMenuObj.GetComponent<AngryBabaUI>();
		scoreScript = gameOverObj.GetComponent<GameOverMenu>();
		
		// Scaled once here, so a later change of screen size does not resize the group or the
		// scroll view.
		rectGroup = CreateRect(rectGroupInput);
		rectScrollView = CreateRect(rectScrollViewInput);
		scrollPosition = Vector2.zero;
		currPage = PAGE.SKILL;
		myMoneyTxt = null;
		//// Skin Unlock 데이터 로드 
		if(PlayerPrefs.HasKey("SkinUnlock"))
			loadSkinUnlockState();
		else
			saveSkinUnlockState();
		
		bPopupOn = false;
		bConnectedPopupOn = false;
		bWaitPurchase = false;
		bCompletePurchase = false;
		
		// Screens narrower than 800 pixels get _3gFont on all seven text styles, and wider ones
		// get _4gFont.
		if(Screen.width < 800)
		{
			myMoney.font = _3gFont;
			skillComment.font = _3gFont;
			skillCost.font = _3gFont;
			itemCommentStyle.font = _3gFont;
			itemCountStyle.font = _3gFont;
			skinNameStyle.font = _3gFont;
			goInapp.font = _3gFont;
		}
		else
		{
			myMoney.font = _4gFont;
			skillComment.font = _4gFont;
			skillCost.font = _4gFont;
			itemCommentStyle.font = _4gFont;
			itemCountStyle.font = _4gFont;
			skinNameStyle.font = _4gFont;
			goInapp.font = _4gFont;
		}
	}
	
	/// <summary>
	/// Runs for every GUI event. The slide-in advances even when the store is hidden, but drawing
	/// and input happen only in the STORE state.
	/// </summary>
	void OnGUI()
	{
		currState = mainScript.currState;
		prevState = mainScript.prevState;
		
		if(bAniPlay)
			StoreMenuAnimation();
		
		if(currState == AngryBabaUI.UIState.STORE)
		{
			myMoneyTxt = DataManager.Instance.AngryPoint.ToString();
			DrawStoreMenu();
		}
	}
	
	/// <summary>
	/// Places the store at 960 design units, fully off-screen to the right, and lets
	/// StoreMenuAnimation slide it left.
	/// </summary>
	public void startAnimation()
	{
		bAniPlay = true;
		aniX = 960f;
	}
	
	/// <summary>
	/// Moves the group left by aniSpd design units per second; at 60 fps that is about 11.7 units a
	/// frame, converted to pixels by Screen.width/960. Once aniX drops to or past aniOriginPos it
	/// is clamped there and the animation stops.
	/// </summary>
	private void StoreMenuAnimation()
	{
		if(aniX >= aniOriginPos)
		{
			aniX -= aniSpd*Time.deltaTime;
			rectGroup.x = Screen.width * (aniX/960f);
		}
		else if(aniX <= aniOriginPos)
		{
			aniX = aniOriginPos;
			rectGroup.x = Screen.width * (aniX / 960f);
			bAniPlay = false;
		}
	}
	
	/// <summary>
	/// Everything up to EndGroup is positioned relative to rectGroup, so the slide-in moves the
	/// whole store at once. The popups are drawn after the group closes and use plain screen
	/// coordinates.
	/// </summary>
	private void DrawStoreMenu()
	{
		GUI.BeginGroup(rectGroup);
		// Background panel inset 15 design units on each side; on a 1280×720 screen this becomes x
		// 20, y 16.875, width 1240, height 686.25.
		GUI.Box(CreateRect(new Rect(15,15,930,610)),string.Empty,storeBack);
		
		Rect rect = CreateRect(rectTitleInput);
		GUI.Label(rect,string.Empty,storeTitle);
		
		//AP: 
		rect = CreateRect (rectApLabelInput);
		GUI.Label(rect,myMoneyTxt,myMoney);
		
		// The four tab styles are shared GUIStyle objects, and each pass swaps in the active
		// texture for the current page and the normal one for the others.
		if(currPage == PAGE.SKILL)
			skillBtnStyle.normal.background = skillBtnActive;
		else
			skillBtnStyle.normal.background = skillBtnNormal;
		
		if(currPage == PAGE.ITEM)
			itemBtnStyle.normal.background = itemBtnActive;
		else
			itemBtnStyle.normal.background = itemBtnNormal;
		
		if(currPage == PAGE.SKIN)
			skinBtnStyle.normal.background = skinBtnActive;
		else
			skinBtnStyle.normal.background = skinBtnNormal;
		
		if(currPage == PAGE.CASH)
			buyApBtnStyle.normal.background = apBtnActive;
		else
			buyApBtnStyle.normal.background = apBtnNormal;
		
		// Equals 5/960 of the screen width, so the tabs sit five design units apart, each placed
		// one button width plus that gap to the right of the last.
		space[0] = Screen.width * 0.0052083335f;
		rect = CreateRect (rectButtonInput);

		if(GUI.Button(rect,string.Empty,skillBtnStyle))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			
			// Tab clicks still play a sound while a purchase overlay is up, but the page does not
			// change.
			if(!bWaitPurchase && !bCompletePurchase)
			{
				currPage = PAGE.SKILL;
				scrollPosition = Vector2.zero;
			}
		}
		rect.x += (space[0] + rect.width);
		if(GUI.Button(rect,string.Empty,itemBtnStyle))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			
			if(!bWaitPurchase && !bCompletePurchase)
			{
				currPage = PAGE.ITEM;
				scrollPosition = Vector2.zero;
			}
		}
		rect.x += space[0] + rect.width;
		if(GUI.Button(rect,string.Empty,skinBtnStyle))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			
			if(!bWaitPurchase && !bCompletePurchase)
			{
				currPage = PAGE.SKIN;
				scrollPosition = Vector2.zero;
			}
		}
		rect.x += space[0] + rect.width;
		if(GUI.Button(rect,string.Empty,buyApBtnStyle))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			
			// The cash tab opens only when AndroidManager reports in-app purchases are available,
			// and otherwise shows the connection-failure popup.
			if(AndroidManager.Instance.CanInAppPurchase())
			{
				if(!bWaitPurchase && !bCompletePurchase)
				{
					currPage = PAGE.CASH;
					scrollPosition = Vector2.zero;
				}
			}
			else
			{
				bConnectedPopupOn = true;
			}
		}
		
		// Touch dragging is applied before BeginScrollView so the changed position takes effect in
		// this same pass.
		TouchScroll();
		// Clearing these backgrounds on the global GUI.skin hides the horizontal scrollbar
		// everywhere that skin is used, not only in the store.
		GUI.skin.horizontalScrollbar.normal.background = null;
		GUI.skin.horizontalScrollbarThumb.normal.background = null;
		
		// The content height is the view height minus 50/640 of the screen height. scrollWidth
		// here is whatever the page method set on the previous pass, because the page is drawn
		// after this call.
		scrollPosition = GUI.BeginScrollView (rectScrollView, scrollPosition, new Rect(rectScrollView.x,rectScrollView.y,scrollWidth,rectScrollView.height-Screen.height*0.078125f), 
		                                      false,
		                                      false);
		
		switch(currPage)
		{
		case PAGE.SKILL:
			DrawSkillPage();
			break;
		case PAGE.ITEM:
			DrawItemPage();
			break;
		case PAGE.SKIN:
			DrawSkinPage();
			break;
		case PAGE.CASH:
			DrawCashPage();
			break;
		}
		
		GUI.EndScrollView();
		
		// The close button sits outside the scroll view but inside the group, 895 design units
		// from the group's left edge.
		if(GUI.Button(CreateRect(new Rect(895,5,60,60)),string.Empty,closeBtnStyle))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.Button);
			
			// Closing is ignored during a purchase overlay. Only the GAMEOVER and MAINMENU
			// previous states lead anywhere; any other state leaves the store open.
			if(!bWaitPurchase && !bCompletePurchase)
			{
				// Returning to game over sets the main script's state directly and restarts the
				// score screen's own animation.
				if(prevState == AngryBabaUI.UIState.GAMEOVER)
				{
					mainScript.currState = AngryBabaUI.UIState.GAMEOVER;
					scoreScript.startAnimation();
				}
				else if(prevState == AngryBabaUI.UIState.MAINMENU)
				{
					mainScript.openingAnimation();
				}
			}
		}
		GUI.EndGroup();
		
		// The overlays are drawn in this fixed order, so a later one paints over an earlier one
		// when several flags are set.
		if(bPopupOn)
			DrawMyWindow();
		
		if(bConnectedPopupOn)
			DrawConnectedFailWindow();
		
		if(bWaitPurchase)
			DrawWaitPurchase();
		
		if(bCompletePurchase)
			DrawCompletePurchase();
		
	}
	
	/// <summary>
	/// Only the first touch is used. Touch positions count y from the bottom, so Screen.height
	/// minus y converts them to GUI space before testing them against rectGroup.
	/// </summary>
	private void TouchScroll()
	{
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				if(Input.GetTouch(0).position.x > rectGroup.x && Screen.height - Input.GetTouch(0).position.y > rectGroup.y)
				{
					if(Input.GetTouch(0).position.x < rectGroup.x + rectGroup.width && Screen.height - Input.GetTouch(0).position.y < rectGroup.y + rectGroup.height)
					{
						var delta = Input.GetTouch(0).deltaPosition;
						// The drag is reversed and scaled down: a 10-pixel rightward drag lowers
						// scrollPosition.x by 2, so content follows the finger at one fifth of its
						// speed.
						scrollPosition += (-delta) * 0.2f;
					}
				}
			}
		}
	}
	
	//SKILL PAGE
	private void DrawSkillPage()
	{
		//skill_b    skill_p    skill_s
		int forcePower			= DataManager.Instance.ForceLevel;
		// The three levels are read fresh on every pass, so an upgrade bought this frame shows
		// from the next pass on.
		int bouncyPower			= DataManager.Instance.BouncyLevel;
		int timeGetPower		= DataManager.Instance.APGetLevel;
		
		// Costs stay 0 for maxed skills, so the cost labels read 0 and the price lookups are never
		// called with the maximum level.
		int pForceCost			= 0;
		int pBouncyCost			= 0;
		int pTimeCost			= 0;
		
		if(forcePower != skillMax)
			pForceCost			= GameManager.Instance.ForcePrices(forcePower);
		if(bouncyPower != skillMax)
			pBouncyCost			= GameManager.Instance.BouncyPrices(bouncyPower);
		if(timeGetPower != skillMax)
			pTimeCost			= GameManager.Instance.APGetPrices(timeGetPower);
		
		currAP					= DataManager.Instance.AngryPoint;
		
		// skillStyle entries 0 to 2 are the three upgrade buttons, 3 and 4 are gauge frames, 5 is
		// the empty bar and 6 the filled bar.
		if(forcePower != skillMax)
			skillStyle[0].normal.background = forceNormal;
		else
			skillStyle[0].normal.background = forceMax;
		
		if(bouncyPower != skillMax)
			skillStyle[1].normal.background = bouncyNormal;
		else
			skillStyle[1].normal.background = bouncyMax;
		
		if(timeGetPower != skillMax)
			skillStyle[2].normal.background = timeNormal;
		else
			skillStyle[2].normal.background = timeMax;
		

		
		// The skill page needs 779/960 of the screen width; the scroll content is widened to that
		// only if the view is narrower.
		scrollLength = Screen.width*0.81145835f; //best fit for skill
		
		if(rectScrollView.width < scrollLength)
			scrollWidth = scrollLength;
		else
			scrollWidth = rectScrollView.width;
		
		// First row: the button at design (60,160) with its gauge panel to the right; later rows
		// move down by the button height plus space[1].
		Rect rectBtn = CreateRect(new Rect(60,160,120,120));
		Rect rectGage = CreateRect(new Rect(190,160,669,122));
		// 5/640 of the screen height, used as the vertical gap between rows.
		space[1] = Screen.height * 0.0078125f;

		if(GUI.Button(rectBtn,string.Empty, skillStyle[0]))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			
			// A maxed skill ignores clicks. Otherwise the level-up runs only when the current AP
			// covers the cost, and any shortfall opens the not-enough-AP popup.
			if(forcePower < skillMax)
			{
				if(currAP >= pForceCost)
				{
					GameManager.Instance.ForceLevelUp();
				}
				else
				{
					bPopupOn = true;	
				}
			}
		}
		
		Rect rectGage2 = CreateRect(new Rect(204,238,566,25));
		// Fill width grows by a tenth of the 566-unit bar per level; level 3 gives 169.8 design
		// units and level 10 fills the whole bar.
		float offset = 566*(0.1f*forcePower);
		Rect rectGage3 = CreateRect(new Rect(204,238,offset,25));
		GUI.Label(rectGage2,string.Empty,skillStyle[5]);
		GUI.Label(rectGage3,string.Empty,skillStyle[6]);
		GUI.Label(rectGage,string.Empty,skillStyle[3]);
		
		// Moves both the button and its gauge panel to the next row.
		rectBtn.y += rectBtn.height + space[1];
		rectGage.y = rectBtn.y;
		
		if(GUI.Button(rectBtn,string.Empty, skillStyle[1]))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			if(bouncyPower < skillMax)
			{
				if(currAP >= pBouncyCost)
				{
					GameManager.Instance.BouncyLevelUp();
				}
				else
				{
					bPopupOn = true;	
				}
			}
		}
		
		Rect rectGage5 = CreateRect(new Rect(204,363,566,25));
		float offset2 = 566*(0.1f*bouncyPower);
		Rect rectGage6 = CreateRect(new Rect(204,363,offset2,25));
		GUI.Label(rectGage5,string.Empty,skillStyle[5]);
		GUI.Label(rectGage6,string.Empty,skillStyle[6]);
		GUI.Label(rectGage,string.Empty,skillStyle[4]);
		
		rectBtn.y += rectBtn.height + space[1];
		rectGage.y = rectBtn.y;
		
		if(GUI.Button(rectBtn,string.Empty, skillStyle[2]))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			if(timeGetPower < skillMax)
			{
				if(currAP >= pTimeCost)
				{
					GameManager.Instance.APGetLevelUp();
				}
				else
				{
					bPopupOn = true;	
				}
			}
		}
		
		Rect rectGage8 = CreateRect(new Rect(204,488,566,25));
		float offset3 = 566*(0.1f*timeGetPower);
		Rect rectGage9 = CreateRect(new Rect(204,488,offset3,25));
		GUI.Label(rectGage8,string.Empty,skillStyle[5]);
		GUI.Label(rectGage9,string.Empty,skillStyle[6]);
		GUI.Label(rectGage,string.Empty,skillStyle[3]);
		
		// Descriptions and costs start at their input rects and step down by the same row pitch as
		// the buttons, so the three rows stay aligned.
		Rect rectTxt1 = CreateRect(rectSkillComment);
		GUI.Label (rectTxt1," Increase the power of the punch.",skillComment);
		rectTxt1.y += rectBtn.height + space[1];
		GUI.Label (rectTxt1," Increase the bounce of the falling \n objects.",skillComment);
		rectTxt1.y += rectBtn.height + space[1];
		GUI.Label (rectTxt1," Increase the chance of getting \n more AP.",skillComment);
		
		// Shows the cost numbers captured at the top of this method, which is 0 for any maxed
		// skill.
		Rect rectCost = CreateRect(rectSkillCost);
		GUI.Label (rectCost,pForceCost.ToString(),skillCost);
		rectCost.y += rectBtn.height + space[1];
		GUI.Label (rectCost,pBouncyCost.ToString(),skillCost);
		rectCost.y += rectBtn.height + space[1];
		GUI.Label (rectCost,pTimeCost.ToString(),skillCost);
		
	}
	
	//ITEM PAGE
	private void DrawItemPage()
	{
		//item
		Rect rect = CreateRect(rectItemLabel);
		// The button, count and comment rects start at their input positions for the first item
		// and are moved right for the second.
		Rect rectBtn = CreateRect(rectItemBtn);
		Rect rectCount = CreateRect(rectItemCount);
		Rect rectComment = CreateRect(rectItemComment);
		
		// A 15-design-unit gap between the two item cards; the scroll content needs two card
		// widths plus that gap.
		space[0] = Screen.width * 0.015625f;
		item_1 = DataManager.Instance.TimeMachine;
		item_2 = DataManager.Instance.MammothPowerUp;
		scrollLength = rect.width*2 + space[0];
		
		if(rectScrollView.width < scrollLength)
			scrollWidth = scrollLength;
		else
			scrollWidth = rectScrollView.width;
		
		GUI.Label(rect,string.Empty, itemIcon[0]);
		GUI.Label (rectComment,"Return to\nprevious\nturn by \ntime leap.", itemCommentStyle);
		GUI.Label (rectCount,item_1.ToString(), itemCountStyle);
		if(GUI.Button(rectBtn,string.Empty,cashBuyBtn))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			// Buying adds one and subtracts the price only when AP covers it and the count is
			// below 99. At 99 with enough AP the click does nothing, and the popup appears only
			// when AP is short.
			if(DataManager.Instance.AngryPoint >= GameManager.Instance.ItemPrices(0) && item_1 < 99)
			{
				DataManager.Instance.TimeMachine += 1;
				DataManager.Instance.AngryPoint -= GameManager.Instance.ItemPrices(0);
			}
			else if(DataManager.Instance.AngryPoint < GameManager.Instance.ItemPrices(0))
				bPopupOn = true;
		}
		
		//item 2 set
		rect.x += (rect.width + space[0]);
		// Centres the buy button under the second card and puts its count at 42.5% and its comment
		// at 55% of the card width from the card's left edge.
		rectBtn.x = rect.x + (rect.width*0.5f - rectBtn.width*0.5f);
		rectCount.x = rect.x + rect.width*0.425f;
		rectComment.x = rect.x + rect.width*0.55f;
		
		GUI.Label(rect,string.Empty, itemIcon[1]);
		GUI.Label (rectComment,"Mammoth's \npower up \nmore \nstronger.", itemCommentStyle);
		GUI.Label (rectCount,item_2.ToString(), itemCountStyle);
		if(GUI.Button(rectBtn,string.Empty,cashBuyBtn))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			if(DataManager.Instance.AngryPoint >= GameManager.Instance.ItemPrices(1) && item_2 < 99)
			{
				DataManager.Instance.MammothPowerUp += 1;
				DataManager.Instance.AngryPoint -= GameManager.Instance.ItemPrices(1);
			}
			else if(DataManager.Instance.AngryPoint < GameManager.Instance.ItemPrices(1))
				bPopupOn = true;
		}
		
	}
	
	//SKIN PAGE
	private void DrawSkinPage()
	{
		// The unlock flags are reloaded from PlayerPrefs on every pass, so this page always shows
		// the saved state.
		int currCharMode = DataManager.Instance.CharMode;
		loadSkinUnlockState();
		
		// The selected skin gets the selected texture, whatever its lock flag. Locked skins get
		// the unlock textures and unlocked ones the select textures.
		for(int i=0; i<maxSkin; i++)
		{
			if(i == currCharMode)
			{
				skinStateBtnStyle[i].normal.background = skinSelected;
			}
			else if(bSkinUnlock[i] == 0)
			{
				skinStateBtnStyle[i].normal.background = skinUnlockNormal;
				skinStateBtnStyle[i].active.background = skinUnlockActive;
			}
			else
			{
				skinStateBtnStyle[i].normal.background = skinSelectNormal;
				skinStateBtnStyle[i].active.background = skinSelectActive;
			}
		}
		
		//char
		Rect rect = CreateRect(new Rect(60,160,239,393));
		// Cards are 239 design units wide with a 40-unit gap, which space[0] below sets as 1/24 of
		// the screen width.
		Rect rectBtn = CreateRect(new Rect(82,474.4f,195,62));
		Rect rectName = CreateRect(new Rect(82,415.45f,195,62));
		
		space[0] = Screen.width * 0.041666668f;
		
		// Five cards and four gaps: on a 960-wide screen 239×5 + 40×4 = 1355 pixels of scroll
		// content.
		scrollLength = rect.width*maxSkin + space[0]*(maxSkin-1);
		if(rectScrollView.width < scrollLength)
			scrollWidth = scrollLength;
		else
			scrollWidth = rectScrollView.width;
		
		GUI.Label(rect,string.Empty, babaStyle);
		GUI.Label (rectName,"Giant BABA", skinNameStyle);
		if(GUI.Button(rectBtn,string.Empty,skinStateBtnStyle[(int)SKIN.BABA]))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			// The first skin needs no unlock; choosing it records the mode and destroys the
			// current object in BabaManager.Instance.m_baba.
			if(currCharMode != (int)SKIN.BABA)
			{
				DataManager.Instance.CharMode = (int)SKIN.BABA;
				Destroy(BabaManager.Instance.m_baba);
			}
		}
		
		//char2 set
		rect.x += (rect.width + space[0]);
		rectBtn.x = rect.x + (rect.width*0.5f - rectBtn.width*0.5f);
		rectName.x = rect.x + (rect.width*0.5f - rectName.width*0.5f);
		
		// The lock icon and price tag start at the second card's positions: card x 60+239+40 =
		// 339, icon at 339+30 = 369 and tag at 339+(239−147)/2 = 385.
		Rect rectLock = CreateRect(new Rect(369,190,41,60));
		Rect rectLockBtn = CreateRect(new Rect(385,376.15002f,147,48));
		
		GUI.Label(rect,string.Empty, zombieStyle);
		GUI.Label (rectName,"Zombie BABA", skinNameStyle);
		if(GUI.Button(rectBtn,string.Empty,skinStateBtnStyle[(int)SKIN.ZOMBIE]))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			// A locked skin's button buys it, spending AP, setting the flag and saving at once. An
			// unlocked one that is not current becomes the active mode.
			if(bSkinUnlock[(int)SKIN.ZOMBIE] == 0)
			{
				if(DataManager.Instance.AngryPoint >= GameManager.Instance.CharUnLockPrices((int)SKIN.ZOMBIE))
				{
					DataManager.Instance.AngryPoint -= GameManager.Instance.CharUnLockPrices((int)SKIN.ZOMBIE);
					bSkinUnlock[(int)SKIN.ZOMBIE] = 1;
					saveSkinUnlockState();
				}
				else
				{
					bPopupOn = true;	
				}
			}
			else if(currCharMode != (int)SKIN.ZOMBIE && bSkinUnlock[(int)SKIN.ZOMBIE] == 1)
			{
				DataManager.Instance.CharMode = (int)SKIN.ZOMBIE;
				Destroy(BabaManager.Instance.m_baba);
			}
		}
		
		// The lock icon and price tag are drawn only while this skin is still locked.
		if(bSkinUnlock[(int)SKIN.ZOMBIE] == 0)
		{
			skinPriceStyle.normal.background = skinPrice[0];
			GUI.Label (rectLock,string.Empty, unlockStyle);
			GUI.Label (rectLockBtn,string.Empty,skinPriceStyle);
		}
		
		//char3 set
		rect.x += (rect.width + space[0]);
		rectBtn.x = rect.x + (rect.width*0.5f - rectBtn.width*0.5f);
		rectName.x = rect.x + (rect.width*0.5f - rectName.width*0.5f);
		// For later cards the lock icon is placed 30 design units (1/32 of the screen width) from
		// the card's left edge, and the price tag is centred.
		rectLock.x = rect.x + (Screen.width*0.03125f);
		rectLockBtn.x = rect.x + (rect.width*0.5f - rectLockBtn.width*0.5f);
		
		GUI.Label(rect,string.Empty, golemStyle);
		GUI.Label (rectName,"Golem BABA", skinNameStyle);
		if(GUI.Button(rectBtn,string.Empty,skinStateBtnStyle[(int)SKIN.GOLEM]))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			if(bSkinUnlock[(int)SKIN.GOLEM] == 0)
			{
				if(DataManager.Instance.AngryPoint >= GameManager.Instance.CharUnLockPrices((int)SKIN.GOLEM))
				{
					DataManager.Instance.AngryPoint -= GameManager.Instance.CharUnLockPrices((int)SKIN.GOLEM);
					bSkinUnlock[(int)SKIN.GOLEM] = 1;
					saveSkinUnlockState();
				}
				else
				{
					bPopupOn = true;	
				}
			}
			else if(currCharMode != (int)SKIN.GOLEM && bSkinUnlock[(int)SKIN.GOLEM] == 1)
			{
				DataManager.Instance.CharMode = (int)SKIN.GOLEM;
				Destroy(BabaManager.Instance.m_baba);
			}
		}
		
		if(bSkinUnlock[(int)SKIN.GOLEM] == 0)
		{
			skinPriceStyle.normal.background = skinPrice[1];
			GUI.Label (rectLock,string.Empty, unlockStyle);
			GUI.Label (rectLockBtn,string.Empty,skinPriceStyle);
		}
		
		//char4 set
		rect.x += (rect.width + space[0]);
		rectBtn.x = rect.x + (rect.width*0.5f - rectBtn.width*0.5f);
		rectName.x = rect.x + (rect.width*0.5f - rectName.width*0.5f);
		rectLock.x = rect.x + (Screen.width*0.03125f);
		rectLockBtn.x = rect.x + (rect.width*0.5f - rectLockBtn.width*0.5f);
		
		GUI.Label(rect,string.Empty, gangStyle);
		GUI.Label (rectName,"Gang BABA", skinNameStyle);
		if(GUI.Button(rectBtn,string.Empty,skinStateBtnStyle[(int)SKIN.GANG]))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			if(bSkinUnlock[(int)SKIN.GANG] == 0)
			{
				if(DataManager.Instance.AngryPoint >= GameManager.Instance.CharUnLockPrices((int)SKIN.GANG))
				{
					DataManager.Instance.AngryPoint -= GameManager.Instance.CharUnLockPrices((int)SKIN.GANG);
					bSkinUnlock[(int)SKIN.GANG] = 1;
					saveSkinUnlockState();
				}
				else
				{
					bPopupOn = true;	
				}
			}
			else if(currCharMode != (int)SKIN.GANG && bSkinUnlock[(int)SKIN.GANG] == 1)
			{
				DataManager.Instance.CharMode = (int)SKIN.GANG;
				Destroy(BabaManager.Instance.m_baba);
			}
		}
		
		if(bSkinUnlock[(int)SKIN.GANG] == 0)
		{
			skinPriceStyle.normal.background = skinPrice[2];
			GUI.Label (rectLock,string.Empty, unlockStyle);
			GUI.Label (rectLockBtn,string.Empty,skinPriceStyle);
		}
		
		//char5 set
		rect.x += (rect.width + space[0]);
		rectBtn.x = rect.x + (rect.width*0.5f - rectBtn.width*0.5f);
		rectName.x = rect.x + (rect.width*0.5f - rectName.width*0.5f);
		rectLock.x = rect.x + (Screen.width*0.03125f);
		rectLockBtn.x = rect.x + (rect.width*0.5f - rectLockBtn.width*0.5f);
		
		GUI.Label(rect,string.Empty, robotStyle);
		GUI.Label (rectName,"Robot BABA", skinNameStyle);
		if(GUI.Button(rectBtn,string.Empty,skinStateBtnStyle[(int)SKIN.ROBOT]))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			if(bSkinUnlock[(int)SKIN.ROBOT] == 0)
			{
				if(DataManager.Instance.AngryPoint >= GameManager.Instance.CharUnLockPrices((int)SKIN.ROBOT))
				{
					DataManager.Instance.AngryPoint -= GameManager.Instance.CharUnLockPrices((int)SKIN.ROBOT);
					bSkinUnlock[(int)SKIN.ROBOT] = 1;
					saveSkinUnlockState();
				}
				else
				{
					bPopupOn = true;	
				}
			}
			else if(currCharMode != (int)SKIN.ROBOT && bSkinUnlock[(int)SKIN.ROBOT] == 1)
			{
				DataManager.Instance.CharMode = (int)SKIN.ROBOT;
				Destroy(BabaManager.Instance.m_baba);
			}
		}
		
		if(bSkinUnlock[(int)SKIN.ROBOT] == 0)
		{
			// The last price tag texture, index 3, belongs to the fifth skin.
			skinPriceStyle.normal.background = skinPrice[3];
			GUI.Label (rectLock,string.Empty, unlockStyle);
			GUI.Label (rectLockBtn,string.Empty,skinPriceStyle);
		}
	}
	
	/// <summary>
	/// Reuses the skin page's card and button sizes and 40-unit gap for three AP pack cards.
	/// </summary>
	private void DrawCashPage()
	{
		Rect rect = CreateRect(new Rect(60,160,239,393));
		Rect rectBtn = CreateRect(new Rect(82,474.4f,195,62));
		
		space[0] = Screen.width * 0.041666668f;
		
		// The cash page width counts three card widths plus two gaps.
		scrollLength = rect.width*3 + space[0]*2;
		// Three cards and two gaps: on a 960-wide screen 717 + 80 = 797 pixels.
		if(rectScrollView.width < scrollLength)
			scrollWidth = scrollLength;
		else
			scrollWidth = rectScrollView.width;
		
		GUI.Label(rect,string.Empty, cashStyle[0]);
		if(GUI.Button(rectBtn,string.Empty, cashBuyBtn))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			// Each card's button calls a different AndroidManager purchase method, and all of them
			// are blocked while a purchase overlay is up.
			if(!bWaitPurchase && !bCompletePurchase)
				AndroidManager.Instance.InApp099();
		}
		rect.x += rect.width + space[0];
		rectBtn.x = rect.x + (rect.width*0.5f - rectBtn.width*0.5f);
		
		GUI.Label(rect,string.Empty, cashStyle[1]);
		if(GUI.Button(rectBtn,string.Empty, cashBuyBtn))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			if(!bWaitPurchase && !bCompletePurchase)
				AndroidManager.Instance.InApp299();
		}
		rect.x += rect.width + space[0];
		rectBtn.x = rect.x + (rect.width*0.5f - rectBtn.width*0.5f);
		
		GUI.Label(rect,string.Empty, cashStyle[2]);
		if(GUI.Button(rectBtn,string.Empty, cashBuyBtn))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			if(!bWaitPurchase && !bCompletePurchase)
				AndroidManager.Instance.InApp499();
		}
	}
	
	//Skin unlock save & load
	private void saveSkinUnlockState()
	{
		// Builds one number per entry separated by commas, for example "1,1,0,0,0" after the
		// second skin is unlocked.
		string str = string.Empty;
		for(int i =0; i<bSkinUnlock.Length; i++)
		{
			//skin unlock save
			str += bSkinUnlock[i];
			// Skipping the comma after the last entry keeps the string splitting back into exactly
			// bSkinUnlock.Length parts.
			if(i < bSkinUnlock.Length -1)
				str += ",";
		}
		
		// Written immediately, so every unlock reaches PlayerPrefs the moment it is bought.
		PlayerPrefs.SetString("SkinUnlock", str);
	}
	private void loadSkinUnlockState()
	{
		// Parses the string back into integers with Convert.ToInt32; each comma-separated part
		// must be a whole number.
		string [] result = PlayerPrefs.GetString("SkinUnlock").Split(new char[] {','});
		// The array is resized to the number of saved parts, so its length follows the stored
		// string rather than maxSkin.
		bSkinUnlock = new int[result.Length];
		for(int i =0; i<result.Length; i++)
		{
			bSkinUnlock[i] = System.Convert.ToInt32(result[i]);
		}
	}
	
	//Pop-up window
	private void DrawMyWindow()
	{
		// Centres a windowRect-sized box on the screen in plain screen coordinates, since the
		// store group has already ended.
		GUI.depth = 0;
		Rect rectInput = CreateRect(windowRect);
		rectInput.x = Screen.width * 0.5f - rectInput.width * 0.5f;
		rectInput.y = Screen.height * 0.5f - rectInput.height * 0.5f;
		GUI.BeginGroup(rectInput);
		GUI.Box(new Rect(0,0,rectInput.width,rectInput.height),string.Empty,myWindowStyle);
		
		GUI.Label (new Rect(0, rectInput.height*0.15f,rectInput.width, rectInput.height*0.3f), "Not enough AP!\nDo you want to buy AP?", goInapp);
		
		Rect rectButtons = CreateRect(windowBtns);
		// The cancel button sits half a button width from the window's left edge, and the confirm
		// button is placed to leave the same margin on the right, both half a button height above
		// the bottom.
		rectButtons.x = rectButtons.width*0.5f;
		rectButtons.y = rectInput.height - rectButtons.height*1.5f;
		
		if(GUI.Button(rectButtons,string.Empty, popupBtnStyle[1]))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			bPopupOn = false;
		}
		
		rectButtons.x = rectInput.width - rectButtons.width*1.5f;
		rectButtons.y = rectInput.height - rectButtons.height*1.5f;
		
		if(GUI.Button(rectButtons,string.Empty, popupBtnStyle[0]))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			
			// Confirming opens the cash page if Define.canMakePurchases allows it, and otherwise
			// swaps this popup for the connection-failure popup.
			if(Define.canMakePurchases())
			{
				currPage = PAGE.CASH;
				bPopupOn = false;
				scrollPosition = Vector2.zero;
			}
			else
			{
				bConnectedPopupOn = true;	
				bPopupOn = false;
			}
		}
		
		GUI.EndGroup();
		
	}
	
	private void DrawConnectedFailWindow()
	{
		GUI.depth = 0;
		Rect rectInput = CreateRect(windowRect);
		rectInput.x = Screen.width * 0.5f - rectInput.width * 0.5f;
		rectInput.y = Screen.height * 0.5f - rectInput.height * 0.5f;
		
		GUI.BeginGroup(rectInput);
		GUI.Box(new Rect(0,0,rectInput.width,rectInput.height),string.Empty,myWindowStyle);
		GUI.Label (new Rect(0, rectInput.height*0.15f,rectInput.width,rectInput.height*0.3f), "No Internet Connection!\nSet your Internet Connection.", goInapp);
		
		Rect rectButtons = CreateRect(windowBtns);
		// The single OK button is centred horizontally and placed half a button height above the
		// window's bottom edge.
		rectButtons.x = rectInput.width*0.5f - rectButtons.width*0.5f;
		rectButtons.y = rectInput.height - rectButtons.height*1.5f;
		
		if(GUI.Button(rectButtons,string.Empty, popupBtnStyle[0]))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			bConnectedPopupOn = false;
		}
		GUI.EndGroup();
	}
	
	private void DrawWaitPurchase()
	{
		// Has no button, so within this file only swPurchaseWindow("2") clears the wait state.
		GUI.depth = 0;
		Rect rectInput = CreateRect(windowRect);
		rectInput.x = Screen.width * 0.5f - rectInput.width * 0.5f;
		rectInput.y = Screen.height * 0.5f - rectInput.height * 0.5f;
		GUI.BeginGroup(rectInput);
		GUI.Box(new Rect(0,0,rectInput.width,rectInput.height),string.Empty,myWindowStyle);
		
		GUI.Label (new Rect(0, rectInput.height*0.18f,rectInput.width, rectInput.height*0.3f), "Wait...", goInapp);
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// The OK button clears bCompletePurchase, which lets tabs, closing and cash purchases work
	/// again.
	/// </summary>
	private void DrawCompletePurchase()
	{
		GUI.depth = 0;
		Rect rectInput = CreateRect(windowRect);
		rectInput.x = Screen.width * 0.5f - rectInput.width * 0.5f;
		rectInput.y = Screen.height * 0.5f - rectInput.height * 0.5f;
		GUI.BeginGroup(rectInput);
		GUI.Box(new Rect(0,0,rectInput.width,rectInput.height),string.Empty,myWindowStyle);
		
		GUI.Label (new Rect(0, rectInput.height*0.18f,rectInput.width, rectInput.height*0.3f), "purchase Complete.", goInapp);
		
		Rect rectButtons = CreateRect(windowBtns);
		rectButtons.x = rectInput.width*0.5f - rectButtons.width*0.5f;
		rectButtons.y = rectInput.height - rectButtons.height*1.5f;
		
		if(GUI.Button(rectButtons,string.Empty, popupBtnStyle[0]))
		{
			SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
			bCompletePurchase = false;
		}
		GUI.EndGroup();
	}

	/// <summary>
	/// Public entry for outside code: "1" shows the wait overlay, "2" replaces it with the
	/// completion overlay, and any other string changes nothing.
	/// </summary>
	public void swPurchaseWindow(string _select)
	{
		if(_select == "1")
		{
			bWaitPurchase = true;
			bCompletePurchase = false;
		}
		else if(_select == "2")
		{
			bWaitPurchase = false;
			bCompletePurchase = true;
		}
	}
	
	/// <summary>
	/// Maps a 960×640 design rectangle to pixels by scaling x and width with Screen.width/960 and y
	/// and height with Screen.height/640. For example, (60,160,120,120) on 1920×1280 becomes
	/// (120,320,240,240).
	/// </summary>
	private Rect CreateRect(Rect rectInput)
	{	
		Rect rect1 = new Rect();
		rect1.x = Screen.width * (rectInput.x / 960); 
		rect1.y = Screen.height * (rectInput.y / 640); 
		rect1.width = Screen.width * (rectInput.width / 960); 
		rect1.height = Screen.height * (rectInput.height / 640); 
		
		return rect1;
	}
	
	/// <summary>
	/// Draws a number from a digit strip texture cut into ten cells of width 0.1, starting at
	/// _rectPos for the ones digit and stepping one rect width left for each higher digit. For
	/// example, 1250 draws 0, 5, 2, 1 from right to left. Values from 0 to 9 match no branch and
	/// draw nothing.
	/// </summary>
	private void showSkillCost(int _cost, Rect _rectPos)
	{
		Texture2D txtNumber = (Texture2D)Resources.Load("Textures/number");
		Rect rect = _rectPos;
		int pCost = _cost;
		int temp = 0;
		
		if(pCost / 1000 > 0)
		{
			// For four-digit values the ones, tens, hundreds and thousands digits are taken in
			// that order, each choosing the cell at 0.1×digit.
			temp = pCost % 1000 % 100 % 10;
			GUI.DrawTextureWithTexCoords(rect,txtNumber,new Rect(0.1f*temp,0,0.1f,1));
			
			temp = pCost % 1000 % 100 / 10;
			rect.x -= rect.width;
			GUI.DrawTextureWithTexCoords(rect,txtNumber,new Rect(0.1f*temp,0,0.1f,1));
			
			temp = pCost % 1000 / 100;
			rect.x -= rect.width;
			GUI.DrawTextureWithTexCoords(rect,txtNumber,new Rect(0.1f*temp,0,0.1f,1));
			
			temp = pCost / 1000;
			rect.x -= rect.width;
			GUI.DrawTextureWithTexCoords(rect,txtNumber,new Rect(0.1f*temp,0,0.1f,1));
		}
		else if(pCost / 100 > 0)
		{
			temp = pCost % 100 % 10;
			GUI.DrawTextureWithTexCoords(rect,txtNumber,new Rect(0.1f*temp,0,0.1f,1));
			
			temp = pCost % 100 / 10;
			rect.x -= rect.width;
			GUI.DrawTextureWithTexCoords(rect,txtNumber,new Rect(0.1f*temp,0,0.1f,1));
			
			temp = pCost / 100;
			rect.x -= rect.width;
			GUI.DrawTextureWithTexCoords(rect,txtNumber,new Rect(0.1f*temp,0,0.1f,1));
		}
		else if(pCost / 10 > 0)
		{
			temp = pCost % 10;
			GUI.DrawTextureWithTexCoords(rect,txtNumber,new Rect(0.1f*temp,0,0.1f,1));
			
			temp = pCost / 10;
			rect.x -= rect.width;
			GUI.DrawTextureWithTexCoords(rect,txtNumber,new Rect(0.1f*temp,0,0.1f,1));
		}
	}
	
	//######Texture Load######
	private void LoadTextures()
	{
		//SKILL
		skillBtnNormal = (Texture2D)Resources.Load("UI/Textures/Store/Store_skill1");
		// Loads the tab, skin-state and skill textures from Resources paths into the same fields
		// that the page methods swap into the shared styles.
		skillBtnActive = (Texture2D)Resources.Load("UI/Textures/Store/Store_skill2");
		//ITEM
		itemBtnNormal = (Texture2D)Resources.Load("UI/Textures/Store/Store_item1");
		itemBtnActive = (Texture2D)Resources.Load("UI/Textures/Store/Store_item2");
		//SKIN
		skinBtnNormal = (Texture2D)Resources.Load("UI/Textures/Store/Store_skin1");
		skinBtnActive = (Texture2D)Resources.Load("UI/Textures/Store/Store_skin2");
		//CASH
		apBtnNormal = (Texture2D)Resources.Load("UI/Textures/Store/Store_ap1");
		apBtnActive = (Texture2D)Resources.Load("UI/Textures/Store/Store_ap2");
		//UNLOCK
		skinUnlockNormal = (Texture2D)Resources.Load("UI/Textures/Store/Skin/unlock");
		skinUnlockActive = (Texture2D)Resources.Load("UI/Textures/Store/Skin/unlock1");
		//SELECTED
		skinSelected = (Texture2D)Resources.Load("UI/Textures/Store/Skin/selected");
		skinSelectNormal = (Texture2D)Resources.Load("UI/Textures/Store/Skin/select");
		skinSelectActive = (Texture2D)Resources.Load("UI/Textures/Store/Skin/select1");
		
		forceNormal = (Texture2D)Resources.Load("UI/Textures/Store/Skill/skill_p1");
		forceMax = (Texture2D)Resources.Load("UI/Textures/Store/Skill/skill_p3");
		bouncyNormal = (Texture2D)Resources.Load("UI/Textures/Store/Skill/skill_b1");
		bouncyMax = (Texture2D)Resources.Load("UI/Textures/Store/Skill/skill_b3");
		timeNormal = (Texture2D)Resources.Load("UI/Textures/Store/Skill/skill_s1");
		timeMax = (Texture2D)Resources.Load("UI/Textures/Store/Skill/skill_s3");
	}
}
