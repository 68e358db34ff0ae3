/*
 * Plays the second opening screen the same way: the white overlay clears over about one second,
 * the screen holds three seconds, the overlay fades back in, and then Opening3 is requested. A
 * click skips to MainMenu and switches from the intro music to the opening music.
 */
using UnityEngine;

public class UIOpening2 : MonoBehaviour
{
    delegate void UpdateDelegate();
    UpdateDelegate updateSceneDelegate;

    public GameObject m_panelFadeInOut;

    private readonly float OpeningTime = 3.0f;
    private float m_time;
    private Color m_fadeColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);

    private readonly float m_fadeInOutTime = 2.0f;

    /// <summary>
    /// Restarts the timer and the fade-in whatever _state is.
    /// </summary>
    public void SetActivity(bool _state)
    {
        m_time = OpeningTime;
        updateSceneDelegate = UpdateSceneFadeIn;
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
        // Alpha starts at 1 and drops by deltaTime each frame, so the fade-in lasts about one
        // second.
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

        // From here SwitchScene is called every frame with Opening3 until the controller hides
        // this panel.
        if (m_fadeColor.a > 1.0f)
        {
            m_fadeColor.a = 1.0f;
            UIController.Instance.SwitchScene(UIController.EUIScene.Opening3);
        }

        m_panelFadeInOut.renderer.material.color = m_fadeColor;
    }

    void UpdateSceneRun()
    {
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
