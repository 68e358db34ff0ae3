/*
 * Shows the logo for two seconds, then fades a white overlay to full opacity and asks the UI
 * controller to switch to Opening1.
 */
using UnityEngine;

public class UILogo : MonoBehaviour
{
    delegate void UpdateDelegate();
    UpdateDelegate updateSceneDelegate;

    private readonly float LOGOTIME = 2.0f;
    private float m_time;
    private bool m_isFadeOutStarted = false;

    public GameObject m_panelFadeInOut;
    private Color m_fadeColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);
    
    private readonly float m_fadeInOutTime = 2.0f;
	
	/// <summary>
	/// _state is not read; each call restarts the countdown and the run step.
	/// </summary>
	public void SetActivity( bool _state )
	{
        m_time = LOGOTIME;
        updateSceneDelegate = UpdateSceneRun;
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
        // Alpha grows by deltaTime / 2 * 2, that is by deltaTime each frame, so the fade-out lasts
        // about one second.
        m_fadeColor.a += Time.deltaTime / m_fadeInOutTime * 2.0f;

        // After the clamp, SwitchScene repeats each frame with the same target until the
        // controller hides this panel.
        if (m_fadeColor.a > 1.0f)
        {
            m_fadeColor.a = 1.0f;
            UIController.Instance.SwitchScene(UIController.EUIScene.Opening1);
        }

        m_panelFadeInOut.renderer.material.color = m_fadeColor;
    }

    void UpdateSceneRun()
    {
        m_time -= Time.deltaTime;

        // m_isFadeOutStarted is never reset, so on a second visit the fade-out is not started again.
        if (m_time < 0f && !m_isFadeOutStarted)
        {
            m_isFadeOutStarted = true;
            updateSceneDelegate = UpdateSceneFadeOut;
        }
    }
}
