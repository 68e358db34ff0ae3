/*
 * Plays the first opening screen. A white overlay fades from opaque to clear, the screen holds for
 * three seconds, then the overlay fades back in and the controller is asked for Opening2. Clicking
 * skips straight to MainMenu and swaps the intro music for the opening music.
 */
using UnityEngine;

public class UIOpening1 : MonoBehaviour
{
    delegate void UpdateDelegate();
    UpdateDelegate updateSceneDelegate;

    public GameObject m_panelFadeInOut;

    private readonly float OpeningTime = 3.0f;
    private float m_time;
    private Color m_fadeColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);

    private readonly float m_fadeInOutTime = 2.0f;

    private bool m_isBGMPlay = false;

    public void SetActivity( bool _state )
	{
		// Timing restarts on any call, but only activation mutes sound.
		m_time = OpeningTime;	
		updateSceneDelegate = UpdateSceneFadeIn;
		
		if ( _state )
		{
            SoundManager.Instance.Mute();
		}
	}
	
	public void SceneLoad()
	{		
		UIController.Instance.SetLoadingProgress(1.0f);
	}
	
	void Update()
	{
		if (updateSceneDelegate != null)
        {
            updateSceneDelegate();
        }
	}
	
    void UpdateSceneFadeIn()
    {
        // m_isBGMPlay is never reset, so the intro music is started at most once, and only if
        // MiguSDKBilling reports music as enabled.
        if (!m_isBGMPlay)
        {
            if ( MiguSDKBilling.instance.IsMusicEnabled() ) SoundManager.Instance.PlayBGM(SoundManager.EBGM.Intro);
            m_isBGMPlay = true;
        }

        NGUITools.SetActive(m_panelFadeInOut, true);
        m_fadeColor.a -= Time.deltaTime / m_fadeInOutTime * 2.0f;

        if (m_fadeColor.a <= 0.0f)
        {
            updateSceneDelegate = UpdateSceneRun;

            m_fadeColor.a = 0.0f;
            NGUITools.SetActive(m_panelFadeInOut, false);
        }

        m_panelFadeInOut.renderer.material.color = m_fadeColor;
    }

    void UpdateSceneFadeOut()
    {
        NGUITools.SetActive(m_panelFadeInOut, true);
        m_fadeColor.a += Time.deltaTime / m_fadeInOutTime * 2.0f;

        if (m_fadeColor.a > 1.0f)
        {
            m_fadeColor.a = 1.0f;
            UIController.Instance.SwitchScene(UIController.EUIScene.Opening2);
        }

        m_panelFadeInOut.renderer.material.color = m_fadeColor;
    }

    void UpdateSceneRun()
    {
        // The countdown runs only after the fade-in, so the screen takes about 1 + 3 + 1 seconds
        // in total.
        m_time -= Time.deltaTime;

        if (m_time < 0f)
        {
            updateSceneDelegate = UpdateSceneFadeOut;
        }
    }

    void OnClick()
    {
        UIController.Instance.SwitchScene(UIController.EUIScene.MainMenu);
        SoundManager.Instance.StopBGM(SoundManager.EBGM.Intro);
        SoundManager.Instance.PlayBGM(SoundManager.EBGM.Opening);
    }
}
