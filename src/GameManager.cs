using UnityEngine;

/// <summary>
/// Owns the run: lives, distances, AP and the angry gauge. Starts each turn's meteor, takes the
/// landings and misses that PunchManager reports, ends the run and keeps its records.
/// </summary>
public class GameManager : MonoBehaviour
{
	//----------------------------------------------------------------------//
	// 변수																	//
	//----------------------------------------------------------------------//

	// None is first, so a new GameManager is not playing.
	public enum EGameState
	{
		None,
		Start,
		Paues,
		Tutorial,
		End,
		Store
	};

	public EGameState m_gameState;

	// Flights that pass these marks count for the moon and Jupiter records.
	public const float MoonDistance = 1500.0f;
	public const float JupiterDistance = 3000.0f;

	// This run's AP, metres flown in all flights, and longest flight.
	public GameValue<int> getRuby = new GameValue<int>();
	public GameValue<float> sumDistance = new GameValue<float>();
	public GameValue<float> highDistance = new GameValue<float>();

	// Metres of the current flight.
	public float m_distance;
	public int m_lifeNumber;
	public int m_strikeCount;
	public float m_maxAngryGuage = 5.0f;
	public float m_curAngryGuage;
	// Rage points of the current flight, one per 500 m (DistanceHud counts them).
	public int m_curAngryPoint;
	public float m_punchForce;
	public bool m_isAngryBABA;
	public bool m_isFastForward;
	public bool m_canUsingMammothPowerUpItem;
	public bool m_isQuestComplete;
	public bool isTutorialState;

	// Seconds left before the next meteor falls.
	float m_turnWait;
	bool m_isBoxReady;

	// The run's values when the turn began, restored by the time machine.
	int m_turnLife;
	int m_turnStrike;
	int m_turnRuby;
	int m_turnHaveRuby;
	float m_turnSumDistance;
	float m_turnHighDistance;
	float m_turnAngryGuage;
	bool m_turnAngry;

	readonly int[] m_forcePrices = { 50, 100, 200, 300, 500, 700, 1000, 1500, 2000, 3000 };
	readonly int[] m_bouncyPrices = { 50, 100, 200, 300, 500, 700, 1000, 1500, 2000, 3000 };
	readonly int[] m_apGetPrices = { 80, 150, 250, 400, 600, 800, 1200, 1700, 2300, 3000 };
	// 0 = time machine, 1 = mammoth power-up
	readonly int[] m_itemPrices = { 100, 150 };
	// per skin, 0 (BABA) is free
	readonly int[] m_charUnLockPrices = { 0, 1000, 2000, 3000, 5000 };

	private static GameManager _instance;

	public static GameManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(GameManager)) as GameManager;
				if (_instance == null)
				{
					GameObject singleContainer = new GameObject("Game Manager");
					_instance = singleContainer.AddComponent<GameManager>();
				}
			}

			return _instance;
		}
	}

	// This run's distance plus the achievement bonus, one percent per quest done.
	public int m_totalScore
	{
		get { return (int)(sumDistance.Value * (1.0f + DataManager.Instance._achevieCount.Value / 100.0f)); }
	}

	public int m_totalAngryPoint
	{
		get { return getRuby.Value; }
	}

	public int m_totalDistance
	{
		get { return (int)sumDistance.Value; }
	}

	//----------------------------------------------------------------------//
	// 상속받는 함수															//
	//----------------------------------------------------------------------//

	// In LateUpdate, so that every part has seen a frame without a meteor (NORMAL) before a turn starts.
	void LateUpdate()
	{
		// The next meteor falls after a short pause between turns.
		if (m_gameState == EGameState.Start && m_turnWait > 0.0f)
		{
			m_turnWait -= Time.deltaTime;
			if (m_turnWait <= 0.0f)
			{
				NextTurn();
			}
		}
	}

	//----------------------------------------------------------------------//
	// 멤버 함수															//
	//----------------------------------------------------------------------//

	public void StartGame()
	{
		Initalize();
		m_gameState = EGameState.Start;
		Time.timeScale = 1.0f;
		// The first meteor falls at the end of the next frame.
		m_turnWait = float.Epsilon;
	}

	public void Tutorial()
	{
		Initalize();
		m_gameState = EGameState.Tutorial;
		Time.timeScale = 1.0f;
		// Tutorial punches fly at the force AngryPointBoxManager lays its boxes out for.
		m_punchForce = 100.0f;
		TutorialManager.Instance.Begin();
	}

	// An ended game stays ended under the pause menu, so that resuming leads to the game-over menu.
	public void Pause()
	{
		if (m_gameState != EGameState.End)
		{
			m_gameState = EGameState.Paues;
		}
		Time.timeScale = 0.0f;
	}

	public void Resume()
	{
		if (m_gameState != EGameState.End)
		{
			m_gameState = EGameState.Start;
		}
		Time.timeScale = m_isFastForward ? 2.0f : 1.0f;
	}

	public void ResumeTraining()
	{
		m_gameState = EGameState.Tutorial;
		Time.timeScale = m_isFastForward ? 2.0f : 1.0f;
	}

	public void MainMenu()
	{
		m_gameState = EGameState.None;
		Time.timeScale = 1.0f;
		m_turnWait = 0.0f;
		ClearField();
		TutorialManager.Instance.m_tutorialState = TutorialManager.ETutorialState.TouchStay1;
	}

	// Resets the run's values.
	public void Initalize()
	{
		m_lifeNumber = 7;
		m_strikeCount = 0;
		m_distance = 0.0f;
		sumDistance.Value = 0.0f;
		highDistance.Value = 0.0f;
		getRuby.Value = 0;
		m_curAngryPoint = 0;
		m_curAngryGuage = 0.0f;
		m_isAngryBABA = false;
		m_isFastForward = false;
		m_canUsingMammothPowerUpItem = false;
		m_isQuestComplete = false;
		m_turnWait = 0.0f;

		// The box pools are made once, the first time a run starts.
		if (!m_isBoxReady)
		{
			AngryPointBoxManager.Instance.LateStart();
			m_isBoxReady = true;
		}
		ClearField();
	}

	// A new turn: keeps the run's values for the time machine and drops a meteor.
	void NextTurn()
	{
		m_turnLife = m_lifeNumber;
		m_turnStrike = m_strikeCount;
		m_turnRuby = getRuby.Value;
		m_turnHaveRuby = DataManager.Instance.haveRuby.Value;
		m_turnSumDistance = sumDistance.Value;
		m_turnHighDistance = highDistance.Value;
		m_turnAngryGuage = m_curAngryGuage;
		m_turnAngry = m_isAngryBABA;

		m_distance = 0.0f;
		m_curAngryPoint = 0;
		m_canUsingMammothPowerUpItem = false;
		m_punchForce = (100.0f + 10.0f * DataManager.Instance.ForceLevel) * (m_isAngryBABA ? 2.0f : 1.0f);

		FallingObjectManager.Instance.CreateMeteo();
		PunchManager.Instance.m_collisionState = PunchManager.ECollisionState.eReady;
	}

	// The meteor passed BABA without a hit.
	public void Miss()
	{
		BabaManager.Instance.DamageAni();
		FallingObjectManager.Instance.ClearMeteo();
		PunchManager.Instance.m_collisionState = PunchManager.ECollisionState.NORMAL;

		if (m_gameState == EGameState.Tutorial)
		{
			TutorialManager.Instance.Miss();
			return;
		}

		m_lifeNumber -= 1;
		m_strikeCount += 1;
		if (m_lifeNumber <= 0)
		{
			EndGame();
		}
		else
		{
			m_turnWait = 1.0f;
		}
	}

	// The meteor stopped bouncing: the flight's values are added to the run.
	public void Landing()
	{
		PunchManager.Instance.m_collisionState = PunchManager.ECollisionState.NORMAL;
		PunchManager.Instance.m_effectScaleSwitch = false;
		AngryPointBoxManager.Instance.StopVelocityAnimation();

		if (m_gameState == EGameState.Tutorial)
		{
			TutorialManager.Instance.Landing();
			return;
		}

		DataManager data = DataManager.Instance;
		sumDistance.Value += m_distance;
		if (m_distance > highDistance.Value)
		{
			highDistance.Value = m_distance;
		}
		getRuby.Value += m_curAngryPoint;
		data.haveRuby.Value += m_curAngryPoint;
		m_curAngryPoint = 0;

		if (m_distance >= MoonDistance)
		{
			data.MoonCount += 1;
		}
		if (m_distance >= JupiterDistance)
		{
			data.JupiterCount += 1;
		}

		// Angry mode lasts one flight; a full gauge turns it on for the next one.
		m_isAngryBABA = false;
		if (m_curAngryGuage >= m_maxAngryGuage)
		{
			m_isAngryBABA = true;
			m_curAngryGuage = 0.0f;
		}

		QuestManager.Instance.CheckQuest();
		m_turnWait = 1.0f;
	}

	void EndGame()
	{
		m_gameState = EGameState.End;
		Time.timeScale = 1.0f;

		// Records are kept only when beaten.
		DataManager data = DataManager.Instance;
		if (m_totalScore > data.HighScore)
		{
			data.HighScore = m_totalScore;
		}
		if ((int)highDistance.Value > data.HighDistance)
		{
			data.HighDistance = (int)highDistance.Value;
		}
		if (getRuby.Value > data.HighAngryPoint)
		{
			data.HighAngryPoint = getRuby.Value;
		}
		if (sumDistance.Value > data.highSumDistance.Value)
		{
			data.highSumDistance.Value = sumDistance.Value;
		}
		data.GameCount += 1;

		QuestManager.Instance.CheckQuest();
	}

	void ClearField()
	{
		PunchManager.Instance.m_collisionState = PunchManager.ECollisionState.NORMAL;
		FallingObjectManager.Instance.ClearMeteo();
		if (m_isBoxReady)
		{
			AngryPointBoxManager.Instance.StopVelocityAnimation();
		}
		// Nothing of a cut-off flight is left to catch.
		foreach (AngryPoint gem in FindObjectsOfType(typeof(AngryPoint)))
		{
			gem.m_isLive = false;
			gem.renderer.enabled = false;
		}
	}

	// Undoes the flight: the run's values as the turn began, and the same meteor falls again.
	public void TimeMachineItemUsing()
	{
		if (DataManager.Instance.TimeMachine > 0 && PunchManager.Instance.m_collisionState == PunchManager.ECollisionState.eFly)
		{
			DataManager.Instance.TimeMachine -= 1;

			m_lifeNumber = m_turnLife;
			m_strikeCount = m_turnStrike;
			getRuby.Value = m_turnRuby;
			DataManager.Instance.haveRuby.Value = m_turnHaveRuby;
			sumDistance.Value = m_turnSumDistance;
			highDistance.Value = m_turnHighDistance;
			m_curAngryGuage = m_turnAngryGuage;
			m_isAngryBABA = m_turnAngry;

			ClearField();
			m_turnWait = float.Epsilon;
		}
	}

	// Pushes the meteor on, once per flight.
	public void MammothPowerUpItemUsing()
	{
		if (m_canUsingMammothPowerUpItem
			&& PunchManager.Instance.m_collisionState == PunchManager.ECollisionState.eFly
			&& DataManager.Instance.MammothPowerUp > 0)
		{
			DataManager.Instance.MammothPowerUp -= 1;
			m_canUsingMammothPowerUpItem = false;
			FallingObjectManager.Instance.m_meteoParent.GetComponent<FallingObject>().Push(m_punchForce * 0.5f);
		}
	}

	// 스킬 레벨업: the store checks the price and the max level, these charge the wallet.
	public void ForceLevelUp()
	{
		DataManager.Instance.AngryPoint -= ForcePrices(DataManager.Instance.ForceLevel);
		DataManager.Instance.ForceLevel += 1;
	}

	public void BouncyLevelUp()
	{
		DataManager.Instance.AngryPoint -= BouncyPrices(DataManager.Instance.BouncyLevel);
		DataManager.Instance.BouncyLevel += 1;
	}

	public void APGetLevelUp()
	{
		DataManager.Instance.AngryPoint -= APGetPrices(DataManager.Instance.APGetLevel);
		DataManager.Instance.APGetLevel += 1;
	}

	public int ForcePrices(int a_level)
	{
		return m_forcePrices[a_level];
	}

	public int BouncyPrices(int a_level)
	{
		return m_bouncyPrices[a_level];
	}

	public int APGetPrices(int a_level)
	{
		return m_apGetPrices[a_level];
	}

	public int ItemPrices(int a_index)
	{
		return m_itemPrices[a_index];
	}

	public int CharUnLockPrices(int a_skin)
	{
		return m_charUnLockPrices[a_skin];
	}
}
