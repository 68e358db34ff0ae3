using UnityEngine;

/// <summary>
/// Decides hit or miss while the meteor falls, runs the short slow motion of a hit and launches the
/// meteor at BABA's aim.
/// </summary>
public class PunchManager : MonoBehaviour
{
	//----------------------------------------------------------------------//
	// 변수																	//
	//----------------------------------------------------------------------//

	public enum ECollisionState
	{
		NORMAL,		// no meteor in play
		eReady,		// a meteor falls; BABA may aim and punch
		eSlow,		// the hit: slow motion while the donut effect grows
		eFly		// the meteor flies
	};

	public ECollisionState m_collisionState;
	public bool m_effectScaleSwitch;

	// Dust at BABA's feet when the punch lands
	public GameObject m_dustEffectPrefeb;
	GameObject m_dustEffect;

	// BABA reaches a meteor whose height is between these
	public float m_reachTop = 7.0f;
	public float m_reachBottom = 1.0f;

	// The slow motion lasts this many real seconds at this time scale.
	public float m_slowTime = 0.3f;
	public float m_slowScale = 0.2f;
	float m_slowTimer;

	private static PunchManager _instance;

	public static PunchManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(PunchManager)) as PunchManager;
				if (_instance == null)
				{
					GameObject singleContainer = new GameObject("Punch Manager");
					_instance = singleContainer.AddComponent<PunchManager>();
				}
			}

			return _instance;
		}
	}

	//----------------------------------------------------------------------//
	// 상속받는 함수															//
	//----------------------------------------------------------------------//

	void Update()
	{
		GameManager.EGameState gameState = GameManager.Instance.m_gameState;
		if (gameState != GameManager.EGameState.Start && gameState != GameManager.EGameState.Tutorial)
		{
			return;
		}

		FallingObject meteo = FallingObjectManager.Instance.m_meteoParent.GetComponent<FallingObject>();

		if (m_collisionState == ECollisionState.eReady && meteo.m_isLive)
		{
			// A punch hits while BABA's go clip plays and the meteor is in reach.
			if (IsInReach(meteo) && BabaManager.Instance.m_aniState == BabaManager.AniState.Go)
			{
				Hit(meteo);
			}
			else if (meteo.transform.position.y < m_reachBottom)
			{
				GameManager.Instance.Miss();
			}
		}
		else if (m_collisionState == ECollisionState.eSlow)
		{
			// Real time, so the slow motion takes the same time at any time scale.
			m_slowTimer += Time.deltaTime / Time.timeScale;
			if (m_slowTimer >= m_slowTime)
			{
				Fly(meteo);
			}
		}
	}

	//----------------------------------------------------------------------//
	// 멤버 함수															//
	//----------------------------------------------------------------------//

	public bool IsInReach(FallingObject a_meteo)
	{
		float y = a_meteo.transform.position.y;
		return a_meteo.m_isLive && y <= m_reachTop && y >= m_reachBottom;
	}

	void Hit(FallingObject a_meteo)
	{
		m_collisionState = ECollisionState.eSlow;
		m_effectScaleSwitch = true;
		BabaManager.Instance.m_isDonutEffectScale = true;
		a_meteo.Hit();

		if (m_dustEffect == null)
		{
			ResetDustEffect();
		}
		m_dustEffect.animation.Play();

		m_slowTimer = 0.0f;
		Time.timeScale = m_slowScale;

		if (GameManager.Instance.m_gameState == GameManager.EGameState.Tutorial)
		{
			TutorialManager.Instance.Hit();
		}
	}

	void Fly(FallingObject a_meteo)
	{
		m_collisionState = ECollisionState.eFly;
		Time.timeScale = 1.0f;

		a_meteo.Launch(BabaManager.Instance.m_angle, GameManager.Instance.m_punchForce);
		AngryPointBoxManager.Instance.ResetAngryPointBox(a_meteo.transform.position.x, a_meteo.rigidbody.velocity.x);
		GameManager.Instance.m_canUsingMammothPowerUpItem = true;
	}

	// The dust effect sits at the feet of BABA's current character, so a new character needs a new one.
	public void ResetDustEffect()
	{
		Destroy(m_dustEffect);
		Transform baba = BabaManager.Instance.m_baba.transform;
		m_dustEffect = Instantiate(m_dustEffectPrefeb, baba.position, Quaternion.identity) as GameObject;
		m_dustEffect.transform.parent = baba;
	}
}
