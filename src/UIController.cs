/*
 * Drives the UI as a per-frame state machine over the scene panels in m_uiControllers. There is
 * one panel per EUIScene value, indexed by that value. Update calls whichever step
 * updateSceneDelegate holds: load, wait for loading, run, unload and cleanup, then load again.
 * Panels request a change through SwitchScene, which only records the target; the run step notices
 * the difference and starts the cycle. Each panel is sent SceneLoad and SetActivity messages and
 * must report full progress through SetLoadingProgress before the cycle reaches the run step.
 */
using UnityEngine;

public class UIController : MonoBehaviour
{
    /// <summary>
    /// Values double as indexes into m_uiControllers, so the inspector array must list panels in
    /// this exact order, Logo at 0 through Stats at 12.
    /// </summary>
    public enum EUIScene
    {
        Logo,
        Opening1,
        Opening2,
        Opening3,
        MainMenu,
        Tutorial,
        Game,
        GameOver,
        Store,

        Rank,

        EvviniaLogo,
        Quest,
        Stats,
    };

    private static UIController _instance;
    public GameObject m_popup;

    public EUIScene m_prevUIScene;
    private EUIScene m_curUIScene;
    private EUIScene m_nextUIScene;

    public GameObject[] m_uiControllers;

    public GameObject m_facebookLankPanel;

    private delegate void UpdateDelegate();
    /// <summary>
    /// Current step of the scene cycle; each step replaces it with the next one.
    /// </summary>
    private UpdateDelegate updateSceneDelegate;

    private float m_loadingProgress;

    /// <summary>
    /// Uses an existing instance found in the scene if there is one, otherwise creates a new object
    /// carrying this component.
    /// </summary>
    public static UIController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(UIController)) as UIController;
                
                if (_instance == null)
                {
                    _instance = new GameObject("UI Controller").AddComponent<UIController>();
                }
            }

            return _instance;
        }
    }

    /// <summary>
    /// Only records the request; the switch starts once UpdateSceneRun sees that the current and
    /// next scenes differ, so asking for the current scene does nothing.
    /// </summary>
    public void SwitchScene( EUIScene _uiScene )
    {
        m_prevUIScene = m_curUIScene;
        m_nextUIScene = _uiScene;
    }

    public void SetLoadingProgress(float amount)
    {
        m_loadingProgress = amount;
    }

    void Start()
    {
        if ( Application.systemLanguage == SystemLanguage.Korean )
        {
            Localization.instance.currentLanguage = "Korea";
        }
        else if ( Application.systemLanguage == SystemLanguage.Chinese )
        {
            Localization.instance.currentLanguage = "Chines";
        }
        else
        {
            Localization.instance.currentLanguage = "English";      
        }

        Localization.instance.currentLanguage = "Chinese-S";

        Application.targetFrameRate = 60;

        // Every panel starts hidden so that only the one loaded next is shown.
        foreach (GameObject obj in m_uiControllers)
        {
            NGUITools.SetActive(obj, false);
        }

        NGUITools.SetActive(m_facebookLankPanel, true);

        m_nextUIScene = EUIScene.Opening1;

        updateSceneDelegate = UpdateSceneLoad;
		
		// Starting at 1 lets the first loading step pass at once.
		m_loadingProgress = 1.0f;
    }

    void Update()
    {
        if (updateSceneDelegate != null)
        {
            updateSceneDelegate();
        }       
    }

    /// <summary>
    /// SendMessage runs synchronously, so a panel's SceneLoad can set progress to 1 before
    /// UpdateSceneLoadingScreen checks it on the next frame.
    /// </summary>
    void UpdateSceneLoad()
    {
        NGUITools.SetActive(m_uiControllers[(int)m_nextUIScene], true);
		m_uiControllers[(int)m_nextUIScene].SendMessage( "SceneLoad" );
        m_uiControllers[(int)m_nextUIScene].SendMessage("SetActivity", true);

        m_curUIScene = m_nextUIScene;
        updateSceneDelegate = UpdateSceneLoadingScreen;     
    }
  
    void UpdateSceneLoadingScreen()
    {
        // Waits until the active panel reports full progress, then clears it for the next load.
        if (m_loadingProgress >= 1.0f)
        {
            updateSceneDelegate = UpdateSceneRun;
            m_loadingProgress = 0.0f;
        }        
    }

    void UpdateSceneRun()
    {
        if (m_curUIScene != m_nextUIScene)
        {
            updateSceneDelegate = UpdateSceneUnload;
        }
    }

    void UpdateSceneUnload()
    {        
        // SetActivity(false) is sent while the panel is still active, before it is hidden.
        if (m_uiControllers[(int)m_curUIScene].active)
        {
			m_uiControllers[(int)m_curUIScene].SendMessage( "SetActivity", false );	
            NGUITools.SetActive(m_uiControllers[(int)m_curUIScene], false);
        }

        updateSceneDelegate = UpdateSceneCleanup;
    }

    void UpdateSceneCleanup()
    {
        // Collects garbage between unloading one panel and loading the next; a frame passes before
        // UpdateSceneLoad runs.
        System.GC.Collect();

        updateSceneDelegate = UpdateSceneLoad;
        m_loadingProgress = 0.0f;
    }

    void ClickSoundPlay()
    {
        SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
    }

    void ButtonSoundPlay()
    {
        SoundManager.Instance.PlayEffect(SoundManager.EEffect.Button);
    }

    public void CreateMessageBox(string aKey)
    {
        SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);

        m_popup = NGUITools.AddChild(GameObject.Find("Popup Pos"), Resources.Load("NGUI UI/Prefeb/UI Popup Ok") as GameObject);
        m_popup.GetComponent<UIPopup>().titleLabelKey.key = " ";
        m_popup.GetComponent<UIPopup>().explanationLabelKey.key = "CompletePayment";
        m_popup.GetComponent<UIPopup>().submitLabelKey.key = "Ok";
        m_popup.GetComponent<UIPopup>().SetClickDelegate(ClickDelegate);
    }

    void ClickDelegate(UIPopupState state)
    {
        SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
    }
}
