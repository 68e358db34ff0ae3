/*
 * Spawns the player model for the current character mode as a child object and drives its
 * animation states: Idle to Ready to Go to Back to Idle. DamageAni sends it to Damage, which
 * returns to Idle. Update grows a ring effect attached to the Spine1 bone during slow and fly
 * punch states, and tints the head by anger. It rebuilds the model if it is destroyed. Update also
 * turns mouse presses into state changes and spawns tutorial meteors. While aiming, it rotates
 * Spine1 by the angle from AngleCalcu.
 */
using UnityEngine;

public class BabaManager : MonoBehaviour 
{
	//----------------------------------------------------------------------//
	// 변수																	//
	//----------------------------------------------------------------------//
	
	// 프리팹
	public GameObject m_baba1;
	/// <summary>
	/// One prefab per character mode; Start and the respawn branch of Update choose among them with
	/// the same if chain.
	/// </summary>
	public GameObject m_zombieBaba;
	public GameObject m_golemBaba;
	public GameObject m_santaBaba;
	public GameObject m_gangBaba;
	public GameObject m_robotBaba;
	public GameObject m_pandaBaba;
	
	// BABA 게임 오브젝트
	public GameObject m_baba;
	
	/// <summary>
	/// The prefab is copied into m_donutEffectControl, which is parented to the Spine1 bone so it
	/// follows the aiming rotation.
	/// </summary>
	public GameObject m_donutEffect;
	GameObject m_donutEffectControl;
	
	bool m_donutScaleSwitch = false;
	
	private static BabaManager _instance;
	
	// 회전
	public float m_angle;
	/// <summary>
	/// Spine1's world angles are captured right after spawning; aiming adds m_angle to the stored z
	/// (m_spine1AngleZ) and writes the result back.
	/// </summary>
	public Vector3 m_spine1Angle;
	float m_spine1AngleZ;

	/// <summary>
	/// y stays 1 while x and z grow, so the ring spreads flat from zero width.
	/// </summary>
	Vector3 m_donutEffectScale;
	/// <summary>
	/// Set from outside to start the ring; it is cleared here when the scale reaches 4 or the punch
	/// leaves the slow and fly states.
	/// </summary>
	public bool m_isDonutEffectScale = false;

	DataManager m_dataManager;

	//----------------------------------------------------------------------//
	// 상속받는 함수															//
	//----------------------------------------------------------------------//

	public enum AniState
	{
		/// <summary>
		/// Ready is entered on press, and Go only on a release after the ready clip has finished.
		/// </summary>
		Idle = 0,
		Go,
		Ready,
		Back,
		Damage
	};
	
	// BABA 애니메이션 상태
	public AniState m_aniState;
	
	// BABA 뼈대를 위함
	readonly string m_idle = "idle";
	readonly string m_go = "go";
	readonly string m_ready = "ready";
	readonly string m_back = "back";
	readonly string m_damage = "damage";
	
	/// <summary>
	/// Bone paths inside the model; Spine1 is rotated by hand while the other bones are given to
	/// the mixed clips.
	/// </summary>
	private readonly string m_spine1 = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1";
	private readonly string m_spine2 = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2";
	private readonly string m_leftThigh = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh";
	private readonly string m_rightThigh = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh";
	private readonly string m_bip001 = "Bip001";

	/// <summary>
	/// Holds this frame's delta so the slow-state growth can be skipped on long frames.
	/// </summary>
	float m_deltaTime;
	
	public static BabaManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(BabaManager)) as BabaManager;
				if (_instance == null)
				{
					GameObject singleContainer = new GameObject("BABA Manager");
					_instance = singleContainer.AddComponent<BabaManager>();
				}
			}
			
			// you need make sure that your class is the only one instance in scene.
			return _instance;
		}
	}
	
	// 초기화
	void Start()
	{
		// Cached here; the spawn chain, respawn and sound choice below all read curCharMode
		// through it.
		m_dataManager = DataManager.Instance;
		
		// Starts with x and z at 0, so the ring is invisible until it grows.
		m_donutEffectScale = new Vector3(0.0f, 1.0f, 0.0f);
		
		// Gang and robot models are spawned 0.1 units lower than the manager; the others spawn at
		// its position.
		if (m_dataManager.curCharMode.Value == DataManager.ECharMode.normal)
		{
			// 생성
			m_baba = Instantiate(m_baba1, transform.position, transform.rotation) as GameObject;
		}
		else if (m_dataManager.curCharMode.Value == DataManager.ECharMode.santa)
		{
			// 생성
			m_baba = Instantiate(m_santaBaba, transform.position, transform.rotation) as GameObject;
		}
		else if (m_dataManager.curCharMode.Value == DataManager.ECharMode.zombie)
		{
			// 생성
			m_baba = Instantiate(m_zombieBaba, transform.position, transform.rotation) as GameObject;
		}
		else if (m_dataManager.curCharMode.Value == DataManager.ECharMode.golem)
		{
			// 생성
			m_baba = Instantiate(m_golemBaba, transform.position, transform.rotation) as GameObject;
		}
		else if (m_dataManager.curCharMode.Value == DataManager.ECharMode.gang)
		{
			// 생성
			m_baba = Instantiate(m_gangBaba, new Vector3(transform.position.x, transform.position.y - 0.1f, transform.position.z), transform.rotation) as GameObject;
		}
		else if (m_dataManager.curCharMode.Value == DataManager.ECharMode.robot)
		{
			// 생성
			m_baba = Instantiate(m_robotBaba, new Vector3(transform.position.x, transform.position.y - 0.1f, transform.position.z), transform.rotation) as GameObject;
		}
		else if (m_dataManager.curCharMode.Value == DataManager.ECharMode.panda)
		{
			// 생성
			m_baba = Instantiate(m_pandaBaba, transform.position, transform.rotation) as GameObject;
		}
		
		// Transform 설정
		m_baba.transform.parent = transform;
		
		// The ring is parented to Spine1 rather than the model root, so it turns with the aim.
		m_donutEffectControl = Instantiate(m_donutEffect) as GameObject;
		m_donutEffectControl.transform.parent = m_baba.transform.Find(m_spine1);
		
		// 움직임 초기화
		m_angle = 0.0f;
		// These are world-space angles, so the z offset applied in Ready is also world-space.
		m_spine1Angle = m_baba.transform.Find(m_spine1).eulerAngles;
		m_spine1AngleZ = m_spine1Angle.z;
		
		// BABA 상태
		m_aniState = AniState.Idle;
		
		// 뼈대 애니메이션 설정
		SetAnimation();
	}
	
	// 갱신
	void Update()
	{
		// The model can be destroyed by other code; the else branch respawns it for the current
		// mode.
		if (m_baba != null)
		{
			if (m_isDonutEffectScale)
			{
				// In slow motion the ring grows at 200 per second, but only on frames under 0.01
				// s. At 0.008 s per frame it reaches 1.6, 3.2, then 4.8, and the next frame resets
				// it to 0.
				if (PunchManager.Instance.m_collisionState == PunchManager.ECollisionState.eSlow)
				{
					// 스케일 설정
					if (m_donutEffectScale.x < 4.0f)
					{
						m_deltaTime = Time.deltaTime;

						// 초점이 바바와 겹쳐 부자연스럽기 때문에 천천히 커지게 한다.
						if (PunchManager.Instance.m_effectScaleSwitch && m_deltaTime < 0.01f)
						{
							m_donutEffectScale.x += 200.0f * m_deltaTime;
							m_donutEffectScale.z += 200.0f * m_deltaTime;
						}
					}
					else
					{
						m_donutEffectScale.x = 0.0f;
						m_donutEffectScale.z = 0.0f;
						m_isDonutEffectScale = false;
					}
				}
				else if (PunchManager.Instance.m_collisionState == PunchManager.ECollisionState.eFly)
				{		
					// 상한선
					if (m_donutEffectScale.x < 4.0f)
					{
						// In flight the ring grows at 15 per second, so it reaches 4 from 0 in
						// about 0.27 s before resetting.
						if (PunchManager.Instance.m_effectScaleSwitch)
						{
							// 일반 스케일
							m_donutEffectScale.x += 15.0f * Time.deltaTime;
							m_donutEffectScale.z += 15.0f * Time.deltaTime;
						}
					}
					else
					{
						m_donutEffectScale.x = 0.0f;
						m_donutEffectScale.z = 0.0f;
						m_isDonutEffectScale = false;
					}
				}
				else
				{
					// Any other punch state hides the ring at once and stops further growth.
					m_donutEffectScale.x = 0.0f;
					m_donutEffectScale.z = 0.0f;
					m_isDonutEffectScale = false;
				}
				
				// 스케일
				m_donutEffectControl.transform.localScale = m_donutEffectScale;
			}
			
			if (GameManager.Instance.m_isAngryBABA)
			{
				// The head renderer is looked up by child name every frame; the color switches
				// between a reddish tint and grey.
				m_baba.transform.Find("headusOBJexport").renderer.material.color = new Color32(255, 180, 180, 255);
			}
			else
			{
				m_baba.transform.Find("headusOBJexport").renderer.material.color = new Color32(213, 213, 213, 255);
			}
		}
		else if (m_baba == null)
		{
			// A respawn also replaces the ring, re-reads Spine1's base angle and resets the dust
			// effect. Here SetAnimation runs before parenting.
			if (m_dataManager.curCharMode.Value == DataManager.ECharMode.normal)
			{
				// 생성
				m_baba = Instantiate(m_baba1, transform.position, transform.rotation) as GameObject;
			}
			else if (m_dataManager.curCharMode.Value == DataManager.ECharMode.santa)
			{
				// 생성
				m_baba = Instantiate(m_santaBaba, transform.position, transform.rotation) as GameObject;
			}
			else if (m_dataManager.curCharMode.Value == DataManager.ECharMode.zombie)
			{
				// 생성
				m_baba = Instantiate(m_zombieBaba, transform.position, transform.rotation) as GameObject;
			}
			else if (m_dataManager.curCharMode.Value == DataManager.ECharMode.golem)
			{
				// 생성
				m_baba = Instantiate(m_golemBaba, transform.position, transform.rotation) as GameObject;
			}
			else if (m_dataManager.curCharMode.Value == DataManager.ECharMode.gang)
			{
				// 생성
				m_baba = Instantiate(m_gangBaba, new Vector3(transform.position.x, transform.position.y - 0.1f, transform.position.z), transform.rotation) as GameObject;
			}
			else if (m_dataManager.curCharMode.Value == DataManager.ECharMode.robot)
			{
				// 생성
				m_baba = Instantiate(m_robotBaba, new Vector3(transform.position.x, transform.position.y - 0.1f, transform.position.z), transform.rotation) as GameObject;
			}
			else if (m_dataManager.curCharMode.Value == DataManager.ECharMode.panda)
			{
				// 생성
				m_baba = Instantiate(m_pandaBaba, transform.position, transform.rotation) as GameObject;
			}
			
			// 뼈대 애니메이션 설정
			SetAnimation();
			
			// Transform 설정
			m_baba.transform.parent = transform;
			m_spine1Angle = m_baba.transform.Find(m_spine1).eulerAngles;
			m_spine1AngleZ = m_spine1Angle.z;

			Destroy(m_donutEffectControl);
			m_donutEffectControl = Instantiate(m_donutEffect) as GameObject;
			m_donutEffectControl.transform.parent = m_baba.transform.Find(m_spine1);

			PunchManager.Instance.ResetDustEffect();
		}
		
		// 마우스 다운
		if (Input.GetMouseButtonDown(0))
		{
			// Presses in the rightmost tenth of the screen width are ignored.
			if (Input.mousePosition.x < Screen.width * 0.9f)
			{
				// A press only starts Ready from Idle or Back, in the Start or Tutorial game
				// state, and while the punch is ready.
				if (m_aniState == AniState.Idle || m_aniState == AniState.Back)
				{
					if (GameManager.Instance.m_gameState == GameManager.EGameState.Start || GameManager.Instance.m_gameState == GameManager.EGameState.Tutorial)
					{
						if (PunchManager.Instance.m_collisionState == PunchManager.ECollisionState.eReady)
						{
							// 재생
							m_baba.animation.wrapMode = WrapMode.Once;
							// The ready clip plays once at 1.5 speed; later checks use its
							// isPlaying to know when aiming may begin.
							m_baba.animation[m_ready].speed = 1.5f;
							
							m_baba.animation.Play(m_ready);
							m_aniState = AniState.Ready;

							// Panda has no branch here, so that mode plays no ready sound.
							if (m_dataManager.curCharMode.Value == DataManager.ECharMode.normal)
							{
								SoundManager.Instance.PlayEffect(SoundManager.EEffect.BabaReady);
							}
							else if (m_dataManager.curCharMode.Value == DataManager.ECharMode.santa)
							{
								SoundManager.Instance.PlayEffect(SoundManager.EEffect.SantaReady);
							}
							else if (m_dataManager.curCharMode.Value == DataManager.ECharMode.zombie)
							{
								SoundManager.Instance.PlayEffect(SoundManager.EEffect.ZomieReady);
							}
							else if (m_dataManager.curCharMode.Value == DataManager.ECharMode.golem)
							{
								SoundManager.Instance.PlayEffect(SoundManager.EEffect.GolemReady);
							}
							else if (m_dataManager.curCharMode.Value == DataManager.ECharMode.gang)
							{
								SoundManager.Instance.PlayEffect(SoundManager.EEffect.GangReady);
							}
							else if (m_dataManager.curCharMode.Value == DataManager.ECharMode.robot)
							{
								SoundManager.Instance.PlayEffect(SoundManager.EEffect.RobotReady);
							}
						}
					}
				}
			}
		}
		
		// 마우스 업
		if (Input.GetMouseButtonUp(0))
		{
			{
				// 준비중일때
				if (m_aniState == AniState.Ready)
				{
					// 조준선 off
					GameObject.Find("Cube").renderer.enabled = false;
					
					// 애니메이션 재생이 끝났으면
					if (m_baba.animation.isPlaying == false)
					{
						// 재생
						m_baba.animation.wrapMode = WrapMode.Once;
						// Releasing after the ready clip ends swings: Go plays at double speed.
						// Releasing earlier cross-fades back to a looping idle and cancels the
						// swing.
						m_baba.animation[m_go].speed = 2.0f;
						m_baba.animation.Play(m_go);
						m_aniState = AniState.Go;
					}
					// 애니메이션이 재생 중이면
					else
					{
						// 재생 수정
						m_baba.animation.wrapMode = WrapMode.Loop;
						m_baba.animation.CrossFade(m_idle);
						
						m_aniState = AniState.Idle;
					}
				}
			}
		}
		
		// 마우스 다운시 조준선
		if (Input.GetMouseButton(0))
		{
			// The aim line is shown only while the button is held and the ready clip has finished.
			if (m_aniState == AniState.Ready)
			{
				// 애니메이션 재생이 끝났으면
				if (m_baba.animation.isPlaying == false)
				{
					// 조준선 on
					GameObject.Find("Cube").renderer.enabled = true;
				}
			}
		}
		
		// 튜토리얼
		if (GameManager.Instance.m_gameState == GameManager.EGameState.Tutorial)
		{
			// Touch About Tutorial
			if (TutorialManager.Instance.m_tutorialState == TutorialManager.ETutorialState.Start
				|| TutorialManager.Instance.m_tutorialState == TutorialManager.ETutorialState.MoveTouch1)
			{
				if (Input.GetMouseButton(0))
				{
					// 준비중일때
					if (m_aniState == AniState.Ready)
					{
						// 애니메이션 재생이 끝났으면
						if (m_baba.animation.isPlaying == false)
						{
							// Tutorial steps run only while the tutorial meteor is not live. From
							// Start the first full aim moves to MoveTouch1. In MoveTouch1 a meteor
							// spawns only while the aim angle is under 20.
							if (!FallingObjectManager.Instance.m_meteoParent.GetComponent<FallingObject>().m_isLive)
							{
								// 첫 조준선 이후
								if (TutorialManager.Instance.m_tutorialState == TutorialManager.ETutorialState.Start)
								{
									// 튜토리얼 모션
									TutorialManager.Instance.m_tutorialState = TutorialManager.ETutorialState.MoveTouch1;
									TutorialManager.Instance.ChangeState();
								}
								else if (TutorialManager.Instance.m_tutorialState == TutorialManager.ETutorialState.MoveTouch1)
								{
									if (m_angle < 20.0f)
									{
										// 운석 생성
										FallingObjectManager.Instance.TutorilaCreateMeteo();
									}
								}
								else
								{
									// 운석 생성
									FallingObjectManager.Instance.TutorilaCreateMeteo();
								}
							}
						}
					}
				}
			}
		}
		
		// 갔다가
		if (m_aniState == AniState.Go && !m_baba.animation.isPlaying)
		{
			// 되돌아 오게 한다.
			m_baba.animation.wrapMode = WrapMode.Once;
			// Each transition waits for the previous once-only clip to stop playing, giving Go,
			// then Back, then looping Idle.
			m_baba.animation.Play(m_back);
			m_aniState = AniState.Back;
		}
		
		// 돌아오고
		if (m_aniState == AniState.Back && !m_baba.animation.isPlaying)
		{
			// 대기상태가 되게 한다.
			m_baba.animation.wrapMode = WrapMode.Loop;
			m_baba.animation.Play(m_idle);
			m_aniState = AniState.Idle;
		}
		
		// 파괴
		if (m_aniState == AniState.Damage && !m_baba.animation.isPlaying)
		{
			// 대기상태로 만들어준다
			m_baba.animation.wrapMode = WrapMode.Loop;
			// Once the damage clip ends, the model returns to a looping idle, so a new press can
			// start Ready again.
			m_baba.animation.Play(m_idle);
			
			m_aniState = AniState.Idle;
		}
		
		// 준비
		if (m_aniState == AniState.Ready)
		{
			// 각도를 적용
			m_angle = GetComponent<AngleCalcu>().m_angle;
			
			// 바바
			m_spine1Angle.z = m_spine1AngleZ + m_angle;
			// Spine1 z is set to its base value plus the AngleCalcu angle; for example, a base of
			// 10 and an angle of 30 gives 40. The angle is also stored in m_angle for the tutorial
			// check.
			m_baba.transform.Find(m_spine1).eulerAngles = m_spine1Angle;
		}
	}
	

	/// <summary>
	/// Ignored while already in Damage, so repeated hits do not restart the clip; it also hides the
	/// aim line.
	/// </summary>
	public void DamageAni()
	{
		// 상태 설정
		if (m_aniState != AniState.Damage)
		{
			// 조준선 off
			GameObject.Find("Cube").renderer.enabled = false;
			
			// 재생
			m_baba.animation.wrapMode = WrapMode.Once;
			m_baba.animation.Play(m_damage);
			m_aniState = AniState.Damage;
		}
	}
	
	//----------------------------------------------------------------------//
	// 멤버 함수															//
	//----------------------------------------------------------------------//
	
	// 애니메이션 뼈대 설정
	void SetAnimation()
	{
		// 독립적으로 움직이게 한다.
		m_baba.animation[m_go].AddMixingTransform(m_baba.transform.Find(m_spine2));
		// Each clip is limited to the Spine2 and thigh subtrees. Spine1 sits above Spine2 and is
		// left out, so the manual aiming rotation is not overwritten by the clips.
		m_baba.animation[m_go].AddMixingTransform(m_baba.transform.Find(m_leftThigh));
		m_baba.animation[m_go].AddMixingTransform(m_baba.transform.Find(m_rightThigh));
		
		// 독립적으로 움직이게 한다.
		m_baba.animation[m_back].AddMixingTransform(m_baba.transform.Find(m_spine2));
		m_baba.animation[m_back].AddMixingTransform(m_baba.transform.Find(m_leftThigh));
		m_baba.animation[m_back].AddMixingTransform(m_baba.transform.Find(m_rightThigh));
		
		// 독립적으로 움직이게 한다.
		m_baba.animation[m_ready].AddMixingTransform(m_baba.transform.Find(m_spine2));
		m_baba.animation[m_ready].AddMixingTransform(m_baba.transform.Find(m_leftThigh));
		m_baba.animation[m_ready].AddMixingTransform(m_baba.transform.Find(m_rightThigh));
		
		// 독립적으로 움직이게 한다.
		m_baba.animation[m_idle].AddMixingTransform(m_baba.transform.Find(m_spine2));
		m_baba.animation[m_idle].AddMixingTransform(m_baba.transform.Find(m_leftThigh));
		m_baba.animation[m_idle].AddMixingTransform(m_baba.transform.Find(m_rightThigh));
		
		// 대기상태
		m_baba.animation.wrapMode = WrapMode.Loop;
		// Every call ends with the model in a looping idle, so it works for both the first spawn
		// and a respawn.
		m_baba.animation.Play(m_idle);
		m_aniState = AniState.Idle;
	}
}
