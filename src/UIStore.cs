/*
 * Runs the store screen between runs. On activation it slides in from the right, resets the tabs
 * to the skill tab, localizes the tab labels, prepares GameManager and may show a one-time
 * promotional purchase popup. Buttons slide the panel out left or right and, after the tween's
 * duration, switch to the game, the tutorial game or the Rank scene. Escape closes the shared
 * popup if one is open, and otherwise acts like the main button.
 */
using UnityEngine;
using System.Collections;

public class UIStore : MonoBehaviour
{
    /// <summary>
    /// Values index both m_taps and m_panels, which must be ordered to match.
    /// </summary>
    private enum ETap
    {
        skill,
        item,
        skin,
        acheive,
        stats,
        ap,
    };

    public UILabel m_angryPoint;
    public GameObject[] m_taps;
    public GameObject[] m_panels;

    public GameObject[] m_inappPurchases;

    public UILabel rankLabel;
    public UILabel startLabel;

    [SerializeField]
    private GameObject _luckyInappPopup;
    /// <summary>
    /// Never reset in this class, so the promotional popup appears at most once while this
    /// component exists.
    /// </summary>
    private bool _isShowLuckyInapp;
	public void SetActivity(bool _state)
    {
        if ( _state )
        {
            GameManager.Instance.m_gameState = GameManager.EGameState.Store;

            gameObject.GetComponent<TweenPosition>().from = new Vector3(1000, 0, 0);
            gameObject.GetComponent<TweenPosition>().to = new Vector3(0, 0, 0);

            // Reset before Play restarts the tween from its new from position even if it ran
            // before.
            gameObject.GetComponent<TweenPosition>().Reset();
            gameObject.GetComponent<TweenPosition>().Play(true);

            // Forces the skill tab on before syncing the panels, so each panel is shown exactly
            // when its tab's toggle is on.
            m_taps[(int)ETap.skill].GetComponent<UIToggle>().value = true;
            for ( int i = 0; i < m_taps.Length; ++i )
            {
                if ( m_taps[i].GetComponent<UIToggle>().value )
                {
                    NGUITools.SetActive(m_panels[i], true);
                }
                else
                {
                    NGUITools.SetActive(m_panels[i], false);
                }
            }

            Localization lang = Localization.instance;

            m_taps[(int)ETap.skill].transform.FindChild("Label").GetComponent<UILabel>().text = lang.Get("SkillTap");
            m_taps[(int)ETap.item].transform.FindChild("Label").GetComponent<UILabel>().text = lang.Get("ItemTap");
            m_taps[(int)ETap.skin].transform.FindChild("Label").GetComponent<UILabel>().text = lang.Get("SkinTap");
            m_taps[(int)ETap.acheive].transform.FindChild("Label").GetComponent<UILabel>().text = lang.Get("Acheive");
            m_taps[(int)ETap.stats].transform.FindChild("Label").GetComponent<UILabel>().text = lang.Get("StatsTap");
            startLabel.text = lang.Get("Start");

            GameManager.Instance.Initalize();

            // A zero play count leaves isTutorialState as GameManager has it.
            if ( DataManager.Instance.gamePlayCount.Value != 0 )
            {
                GameManager.Instance.isTutorialState = false;
            }

            SoundManager.Instance.PlayEffect(SoundManager.EEffect.Button);

            _luckyInappPopup.SetActive(false);
            if ( !_isShowLuckyInapp )
            {
                // Fires only on exact counts; once the flag is set at 25, reaching 30 later while
                // the component exists shows nothing.
                switch ( DataManager.Instance.gamePlayCount.Value )
                {
                    case 25:
                    case 30:

                    case 75:
                    case 80:
            
                    case 125:
                    case 130:
            
                    case 180:
                    case 185:

                    case 250:
                    case 255:

                    case 300:
                    case 305:

                    case 400:
                    case 405:
            
                    case 500:
                    case 505:
            
                    case 600:
                    case 605:
            
                    case 700:
                    case 705:
                        _luckyInappPopup.SetActive(true);
                        _isShowLuckyInapp = true;
                        break;
                }
            }
        }
    }
	
	public void SceneLoad()
	{		
		UIController.Instance.SetLoadingProgress(1.0f);
	}
	
	void Update()
	{
        m_angryPoint.text = DataManager.Instance.haveRuby.GetDisplayValue.ToString();

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // m_popup is assigned by popups such as UIController's message box and the game-over
            // retry prompt.
            if (UIController.Instance.m_popup == null)
                MainButtonClick();
            else
                Destroy(UIController.Instance.m_popup);
        }
	}

    void MainButtonClick()
    {
        // Slides out to the right (x from 0 to 1000), the reverse of the entry tween.
        gameObject.GetComponent<TweenPosition>().from = new Vector3(0, 0, 0);
        gameObject.GetComponent<TweenPosition>().to = new Vector3(1000, 0, 0);

        gameObject.GetComponent<TweenPosition>().Reset();
        gameObject.GetComponent<TweenPosition>().Play(true);

        StartCoroutine(SwitchMainScene());

        SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
        SoundManager.Instance.PlayEffect(SoundManager.EEffect.Button);
    }

    IEnumerator SwitchMainScene()
    {
        yield return new WaitForSeconds(gameObject.GetComponent<TweenPosition>().duration);

        UIController.Instance.SwitchScene(UIController.EUIScene.Rank);
    }

    void StartButtonClick()
    {
        gameObject.GetComponent<TweenPosition>().from = new Vector3(0, 0, 0);
        gameObject.GetComponent<TweenPosition>().to = new Vector3(-1000, 0, 0);

        gameObject.GetComponent<TweenPosition>().Reset();
        gameObject.GetComponent<TweenPosition>().Play(true);

        StartCoroutine(SwitchGameScene());

        // Calls BGMVolume for the opening music with 0.4, where leaving game over passes 1.0.
        SoundManager.Instance.BGMVolume(SoundManager.EBGM.Opening, 0.4f, 1.0f, 1.0f);
        SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
        SoundManager.Instance.PlayEffect(SoundManager.EEffect.Button);
    }
    
    IEnumerator SwitchGameScene()
    {
        yield return new WaitForSeconds(gameObject.GetComponent<TweenPosition>().duration);

        UIController.Instance.SwitchScene(UIController.EUIScene.Game);
    }

    void TutorialButtonClick()
    {
        gameObject.GetComponent<TweenPosition>().from = new Vector3(0, 0, 0);
        gameObject.GetComponent<TweenPosition>().to = new Vector3(-1000, 0, 0);

        gameObject.GetComponent<TweenPosition>().Reset();
        gameObject.GetComponent<TweenPosition>().Play(true);

        StartCoroutine(SwitchTutorialGameScene());

        SoundManager.Instance.BGMVolume(SoundManager.EBGM.Opening, 0.4f, 1.0f, 1.0f);
        SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
        SoundManager.Instance.PlayEffect(SoundManager.EEffect.Button);
    }

    IEnumerator SwitchTutorialGameScene()
    {
        yield return new WaitForSeconds(gameObject.GetComponent<TweenPosition>().duration);

        UIController.Instance.SwitchScene(UIController.EUIScene.Game);
        // Set after the switch is requested; the controller loads Game only on a later frame, so
        // this happens before the load.
        GameManager.Instance.isTutorialState = true;
    }

    void RubyTapClick()
    {
        // Hides the purchase entries from index 4 on; the first four are left as they are.
        for ( int i = 4; i < m_inappPurchases.Length; ++i )
        {
            NGUITools.SetActive(m_inappPurchases[i], false);
            m_inappPurchases[i].SetActive(false);
        }
    }

    void OkClickDelegate(UIPopupState state)
    {
        SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
    }
}
