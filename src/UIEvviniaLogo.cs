/*
 * Shows a logo panel for one second, then fades a white overlay to full opacity and asks the UI
 * controller to switch to the Logo scene.
 */
using UnityEngine;

public class UIEvviniaLogo : MonoBehaviour
{
    delegate void UpdateDelegate();
    UpdateDelegate updateSceneDelegate;

    private readonly float LOGOTIME = 1.0f;
    private float m_time;
    private bool m_isFadeOutStarted = false;

    public GameObject m_panelFadeInOut;
    private Color m_fadeColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);

    private readonly float m_fadeInOutTime = 2.0f;

    /// <summary>
    /// _state is not read: both activation and deactivation reset the countdown to LOGOTIME and
    /// resume the timed run step.
    /// </summary>
    public void SetActivity(bool _state)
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
        // Alpha grows by deltaTime / 2 * 2, that is by deltaTime, so the fade from 0 to 1 takes
        // about one second at any frame rate.
        m_fadeColor.a += Time.deltaTime / m_fadeInOutTime * 2.0f;

        // After alpha passes 1 it is clamped, and SwitchScene is called again on each later frame
        // until the controller hides this panel; the repeated calls set the same target.
        if (m_fadeColor.a > 1.0f)
        {
            m_fadeColor.a = 1.0f;
            UIController.Instance.SwitchScene(UIController.EUIScene.Logo);
        }

        m_panelFadeInOut.renderer.material.color = m_fadeColor;
    }

    void UpdateSceneRun()
    {
        m_time -= Time.deltaTime;

        // m_isFadeOutStarted is only set here, so the fade-out starts once per component lifetime.
        if (m_time < 0f && !m_isFadeOutStarted)
        {
            m_isFadeOutStarted = true;
            updateSceneDelegate = UpdateSceneFadeOut;
        }
    }
}
