using UnityEngine;

/// <summary>
/// Runs the three tutorial lessons that AngryBabaUI's step texts name: punch, aim, and catch AP in
/// flight. Each step shows its hint object (m_curMotion).
/// </summary>
public class TutorialManager : MonoBehaviour
{
	public enum ETutorialState
	{
		TouchStay1,
		NotTouch1,
		Fail1,
		Success1,
		TouchStay2,
		MoveTouch2,
		NotTouch2,
		Fail2,
		Success2,
		TouchStay3,
		NotTouch3,
		Fail3,
		ApTouch3,
		Success3,
		Complete,
		GameStart,
		MainMenu,

		// BabaManager's tutorial branch is lesson 2.
		Start = TouchStay2,
		MoveTouch1 = MoveTouch2
	};

	public ETutorialState m_tutorialState;

	// The current step's hint
	public GameObject m_curMotion;

	// Hints: hold, drag, release, catch AP
	public GameObject m_touchStayMotion;
	public GameObject m_moveTouchMotion;
	public GameObject m_notTouchMotion;
	public GameObject m_apTouchMotion;

	// Seconds a fail, the end of a lesson or the complete text stays
	public float m_stepWait = 2.0f;
	float m_waitTime;

	private static TutorialManager _instance;

	public static TutorialManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(TutorialManager)) as TutorialManager;
				if (_instance == null)
				{
					GameObject singleContainer = new GameObject("Tutorial Manager");
					_instance = singleContainer.AddComponent<TutorialManager>();
				}
			}

			return _instance;
		}
	}

	void Update()
	{
		if (GameManager.Instance.m_gameState != GameManager.EGameState.Tutorial)
		{
			return;
		}

		FallingObject meteo = FallingObjectManager.Instance.m_meteoParent.GetComponent<FallingObject>();

		if (m_waitTime > 0.0f)
		{
			m_waitTime -= Time.deltaTime;
			if (m_waitTime <= 0.0f)
			{
				NextStep();
			}
		}
		// Lessons 1 and 3: the meteor falls once BABA is ready (lesson 2's is dropped by BabaManager).
		else if (m_tutorialState == ETutorialState.TouchStay1 || m_tutorialState == ETutorialState.TouchStay3)
		{
			BabaManager baba = BabaManager.Instance;
			if (baba.m_aniState == BabaManager.AniState.Ready && !baba.m_baba.animation.isPlaying && !meteo.m_isLive)
			{
				FallingObjectManager.Instance.TutorilaCreateMeteo();
			}
		}

		// Release when the meteor is in reach.
		if (PunchManager.Instance.IsInReach(meteo))
		{
			if (m_tutorialState == ETutorialState.TouchStay1)
			{
				SetState(ETutorialState.NotTouch1);
			}
			else if (m_tutorialState == ETutorialState.MoveTouch2)
			{
				SetState(ETutorialState.NotTouch2);
			}
			else if (m_tutorialState == ETutorialState.TouchStay3)
			{
				SetState(ETutorialState.NotTouch3);
			}
		}
	}

	public void Begin()
	{
		m_waitTime = 0.0f;
		SetState(ETutorialState.TouchStay1);
	}

	// Swaps the hint object for the current step.
	public void ChangeState()
	{
		Destroy(m_curMotion);

		GameObject motion = null;
		switch (m_tutorialState)
		{
		case ETutorialState.TouchStay1:
		case ETutorialState.TouchStay2:
		case ETutorialState.TouchStay3:
			motion = m_touchStayMotion;
			break;
		case ETutorialState.MoveTouch2:
			motion = m_moveTouchMotion;
			break;
		case ETutorialState.NotTouch1:
		case ETutorialState.NotTouch2:
		case ETutorialState.NotTouch3:
			motion = m_notTouchMotion;
			break;
		case ETutorialState.ApTouch3:
			motion = m_apTouchMotion;
			break;
		}

		if (motion != null)
		{
			m_curMotion = Instantiate(motion) as GameObject;
		}
	}

	void SetState(ETutorialState a_state)
	{
		m_tutorialState = a_state;
		ChangeState();

		// A lesson starts with BABA free to aim, the last flight's meteor gone and the cameras back on BABA.
		if (a_state == ETutorialState.TouchStay1 || a_state == ETutorialState.TouchStay2 || a_state == ETutorialState.TouchStay3)
		{
			FallingObjectManager.Instance.ClearMeteo();
			PunchManager.Instance.m_collisionState = PunchManager.ECollisionState.eReady;
		}
	}

	// A punch that hits as the meteor comes in reach lands before Update shows "Release!", so it counts too.
	public void Hit()
	{
		if (m_tutorialState == ETutorialState.TouchStay1 || m_tutorialState == ETutorialState.NotTouch1)
		{
			SetState(ETutorialState.Success1);
		}
		else if (m_tutorialState == ETutorialState.MoveTouch2 || m_tutorialState == ETutorialState.NotTouch2)
		{
			SetState(ETutorialState.Success2);
		}
		else if (m_tutorialState == ETutorialState.TouchStay3 || m_tutorialState == ETutorialState.NotTouch3)
		{
			SetState(ETutorialState.ApTouch3);
		}
	}

	public void Miss()
	{
		if (m_tutorialState <= ETutorialState.Success1)
		{
			SetState(ETutorialState.Fail1);
		}
		else if (m_tutorialState <= ETutorialState.Success2)
		{
			SetState(ETutorialState.Fail2);
		}
		else
		{
			SetState(ETutorialState.Fail3);
		}
		m_waitTime = m_stepWait;
	}

	// Lesson 3 needs one AP gem caught in flight.
	public void CatchAngryPoint()
	{
		if (m_tutorialState == ETutorialState.ApTouch3)
		{
			SetState(ETutorialState.Success3);
		}
	}

	public void Landing()
	{
		if (m_tutorialState == ETutorialState.Success3)
		{
			SetState(ETutorialState.Complete);
		}
		else if (m_tutorialState == ETutorialState.ApTouch3)
		{
			SetState(ETutorialState.Fail3);
		}
		m_waitTime = m_stepWait;
	}

	// After a wait: a failed lesson repeats, a passed one leads to the next, and the end goes on.
	void NextStep()
	{
		switch (m_tutorialState)
		{
		case ETutorialState.Fail1:
			SetState(ETutorialState.TouchStay1);
			break;
		case ETutorialState.Success1:
		case ETutorialState.Fail2:
			SetState(ETutorialState.TouchStay2);
			break;
		case ETutorialState.Success2:
		case ETutorialState.Fail3:
			SetState(ETutorialState.TouchStay3);
			break;
		case ETutorialState.Complete:
			// A first-time player goes on into a run; AngryBabaUI reads the state after the call.
			if (DataManager.Instance.GameCount == 0)
			{
				GameManager.Instance.StartGame();
				m_tutorialState = ETutorialState.GameStart;
			}
			else
			{
				GameManager.Instance.MainMenu();
				m_tutorialState = ETutorialState.MainMenu;
			}
			ChangeState();
			break;
		}
	}
}
