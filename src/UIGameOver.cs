/*
 * Shows the results of a run. On activation the panel slides in and records play and economy
 * analytics through FiveRocks. Every frame it displays the run's distances, rubies,
 * achievement-based bonuses and quest prize. Leaving first uploads the score through
 * WWWRankManager: on success the panel slides out and switches scene after the tween's duration,
 * and on failure a retry popup appears whose Cancel path leaves the same way. The button pressed
 * chooses the target scene, which is kept in nextUIScene.
 */
using UnityEngine;
using System.Collections;

public class UIGameOver : MonoBehaviour
{
    public UILabel m_score;
    public UILabel m_meter;
    public UILabel m_getAngryPoint;
    public UILabel m_prize;

    [SerializeField]
    private UILabel _sumDistanceBonuse;
    [SerializeField]
    private UILabel _distanceBonuse;

    [SerializeField]
    private GameObject shareButton;

    /// <summary>
    /// Scene to open once the score upload completes; ReadyClick and RankClick set it, and
    /// ContinueClick reuses it unchanged.
    /// </summary>
    private UIController.EUIScene nextUIScene;

    void Start()
    {
    }

    public void SetActivity(bool _state)
    {
        // Only activation does work here; deactivation is ignored.
        if (_state)
        {
            gameObject.GetComponent<TweenPosition>().Play(_state);

            FiveRocksUnity.FiveRocks.SetUserLevel(DataManager.Instance.gamePlayCount.Value);

            FiveRocksUnity.FiveRocks.TrackEvent("Economy", "GetRuby", "InGame", "Drag", "ruby", GameManager.Instance.getRuby.Value);

            // When the quest was completed, a second event is sent with the same getRuby amount,
            // tagged Quest.
            if (GameManager.Instance.m_isQuestComplete)
            {
                FiveRocksUnity.FiveRocks.TrackEvent("Economy", "GetRuby", "InGame", "Quest", "ruby", GameManager.Instance.getRuby.Value);
            }

            shareButton.SetActive(false);

            FiveRocksUnity.FiveRocks.TrackEvent("Play", "GamePlay", DataManager.Instance.CurCharacterName(), string.Empty, 1);

            FiveRocksUnity.FiveRocks.SetUserCohortVariable(1, DataManager.Instance.CurCharacterName());

            // Buckets the achievement count in steps of five for cohort 2: 12 gives "Achieve
            // 10~14", 30 or more gives "Achieve 30~", and a negative count falls in "Achieve 0~4".
            int achieveCount = DataManager.Instance._achevieCount.Value;
            string displayAchieveCount = string.Empty;
            if (achieveCount < 5)
            {
                displayAchieveCount = "Achieve 0~4";
            }
            else if (achieveCount < 10)
            {
                displayAchieveCount = "Achieve 5~9";
            }
            else if (achieveCount < 15)
            {
                displayAchieveCount = "Achieve 10~14";
            }
            else if (achieveCount < 20)
            {
                displayAchieveCount = "Achieve 15~19";
            }
            else if (achieveCount < 25)
            {
                displayAchieveCount = "Achieve 20~24";
            }
            else if (achieveCount < 30)
            {
                displayAchieveCount = "Achieve 25~29";
            }
            else
            {
                displayAchieveCount = "Achieve 30~";
            }

            FiveRocksUnity.FiveRocks.SetUserCohortVariable(2, displayAchieveCount);
        }
    }

    void ReviewClickDelegate(UIPopupState state)
    {
        SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);

        // Only OK rewards 2000 rubies and marks the rating as done; any other state just plays the
        // click.
        if (state == UIPopupState.OK)
        {
            AndroidManager.Instance.Rating();

            DataManager.Instance.haveRuby.Value += 2000;
            FiveRocksUnity.FiveRocks.TrackEvent("Economy", "GetRuby", "Prize", "Review", "ruby", 2000);

            DataManager.Instance.IsRating = 1;
        }
    }

    public void SceneLoad()
    {
        UIController.Instance.SetLoadingProgress(1.0f);
    }

    void Update()
    {
        // {0:#,0} inserts group separators and prints 0 for zero, e.g. 1234567 as 1,234,567 under
        // a comma-grouping culture.
        m_score.text = string.Format("{0:#,0}", GameManager.Instance.sumDistance.GetDisplayValue);
        m_meter.text = string.Format("{0:#,0}", GameManager.Instance.highDistance.GetDisplayValue);
        m_getAngryPoint.text = string.Format("{0:#,0}", GameManager.Instance.getRuby.GetDisplayValue);

        // The bonus is the distance times the achievement count as a percent, truncated:
        // sumDistance 1234 with 12 achievements gives 148.08, shown as 148.
        _sumDistanceBonuse.text = Localization.instance.Get("Bonus") + " " + string.Format("{0:#,0}", (int)(GameManager.Instance.sumDistance.Value * (DataManager.Instance._achevieCount.Value / 100.0f))) + " m";
        _distanceBonuse.text = Localization.instance.Get("Bonus") + " " + string.Format("{0:#,0}", (int)(GameManager.Instance.highDistance.Value * (DataManager.Instance._achevieCount.Value / 100.0f))) + " m";

        if (GameManager.Instance.m_isQuestComplete)
        {
            m_prize.text = Localization.instance.Get("Prize") + ": " + "[ff66aa]" + QuestManager.Instance.CurQuestCompensation + "[-]" + " " + Localization.instance.Get("Ruby");
        }
        else
        {
            m_prize.text = string.Empty;
        }
    }

    /// <summary>
    /// Sends the score without choosing a scene, so a retry from the failure popup keeps the scene
    /// that ReadyClick or RankClick set.
    /// </summary>
    void ContinueClick()
    {
        WWWRankManager.Instance.UpdateScoreWrap(PlayerPrefs.GetString("id"), (int)GameManager.Instance.sumDistance.Value, (int)GameManager.Instance.highDistance.Value, CompleteRegisterScore);
    }

    void ReadyClick()
    {
        nextUIScene = UIController.EUIScene.Store;
        WWWRankManager.Instance.UpdateScoreWrap(PlayerPrefs.GetString("id"), (int)GameManager.Instance.sumDistance.Value, (int)GameManager.Instance.highDistance.Value, CompleteRegisterScore);
    }


    void RankClick()
    {
        nextUIScene = UIController.EUIScene.Rank;
        WWWRankManager.Instance.UpdateScoreWrap(PlayerPrefs.GetString("id"), (int)GameManager.Instance.sumDistance.Value, (int)GameManager.Instance.highDistance.Value, CompleteRegisterScore);
    }

    void CompleteRegisterScore(bool state)
    {
        if (state)
        {
            // Play(false) runs the entry tween backwards to slide the panel out.
            gameObject.GetComponent<TweenPosition>().Play(false);
            StartCoroutine(SwitchRankScene());

            SoundManager.Instance.BGMVolume(SoundManager.EBGM.Opening, 1.0f, 1.0f, 1.0f);
            SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
            SoundManager.Instance.PlayEffect(SoundManager.EEffect.Button);
        }
        else
        {
            // The popup is stored on the controller so that other panels, such as the store's
            // Escape handling, can find and close it.
            UIController.Instance.m_popup = NGUITools.AddChild(GameObject.Find("Popup Pos"), Resources.Load("NGUI UI/Prefeb/UI Popup Ok Cancel") as GameObject);
            UIController.Instance.m_popup.GetComponent<UIPopup>().titleLabelKey.key = "Try Register?";
            UIController.Instance.m_popup.GetComponent<UIPopup>().explanationLabel.text = Localization.instance.Get("Try Register?");

            UIController.Instance.m_popup.GetComponent<UIPopup>().submitLabelKey.key = "Ok";
            UIController.Instance.m_popup.GetComponent<UIPopup>().cancelLabelKey.key = "Cancel";
            UIController.Instance.m_popup.GetComponent<UIPopup>().SetClickDelegate(OnClickTryRegister);
        }
    }

    void OnClickTryRegister(UIPopupState state)
    {
        SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);

        if (state == UIPopupState.OK)
        {
            ContinueClick();
        }
        else if (state == UIPopupState.CANCEL)
        {
            // Cancel leaves the same way as a successful upload, without sending the score.
            gameObject.GetComponent<TweenPosition>().Play(false);
            StartCoroutine(SwitchRankScene());

            SoundManager.Instance.BGMVolume(SoundManager.EBGM.Opening, 1.0f, 1.0f, 1.0f);
            SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);
            SoundManager.Instance.PlayEffect(SoundManager.EEffect.Button);
        }
    }

    IEnumerator SwitchRankScene()
    {
        // Waits for the slide-out tween to finish before the controller unloads this panel.
        yield return new WaitForSeconds(gameObject.GetComponent<TweenPosition>().duration);
        UIController.Instance.SwitchScene(nextUIScene);
    }

    void Share()
    {
        MiguSDKBilling.instance.Share_Screenshot();
    }
}
