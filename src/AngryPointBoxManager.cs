/*
 * Keeps a single scene-wide instance that pools 45 box objects and handles touch input on
 * catchable targets. LateStart must run first: it fills three arrays of 15 objects each.
 * ResetAngryPointBox and StopVelocityAnimation index those arrays. ResetAngryPointBox lays each
 * row out along an arch and gives it a horizontal velocity. Update raycasts touches through one of
 * two cameras and calls Catch on hit targets, chosen by tag, while m_isCatch blocks repeats.
 * Update also swaps in a new bonus ruby object once m_bonusRubyGetCount reaches that object's
 * child count.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AngryPointBoxManager : MonoBehaviour
{
	//----------------------------------------------------------------------//
	// 변수																	//
	//----------------------------------------------------------------------//
	
	// 프리팹
	public GameObject m_angryPointBoxPrefeb;
	public GameObject m_angryPointBoxTurtlePrefeb;
	/// <summary>
	/// The y position of this camera decides which camera Update raycasts through, and which catch
	/// method it calls.
	/// </summary>
	public GameObject m_backCamera;
	public GameObject m_angryPointBoxRayPrefeb;
	
	// 박스 게임오브젝트
	GameObject[] m_angryPointBoxs;
	GameObject[] m_angryPointBoxTurtles;
	GameObject[] m_angryPointBoxRays;
	public GameObject[] m_angryPoints;
	public GameObject[] m_candys;
	/// <summary>
	/// ResetPigmentAP picks one of these at random, so the array needs at least one entry.
	/// </summary>
	public GameObject[] m_bonusRubyPrefebs;
	public GameObject m_bonusRuby;
	/// <summary>
	/// Other code raises this, for example AngryPointNormal.BackDistroy adds 1 per back-camera
	/// catch. Update rebuilds the ruby once it reaches m_bonusRubyChildCount.
	/// </summary>
	public int m_bonusRubyGetCount;
	/// <summary>
	/// Stays 0 until ResetPigmentAP first runs, so 0 &gt;= 0 holds and the first Update pass that
	/// gets past the guards builds a ruby.
	/// </summary>
	int m_bonusRubyChildCount;
	
	// 마우스로 감지된 오브젝트
	RaycastHit m_hit;
	
	Ray m_ray;
	Vector3 m_mousePos;
	// 복제됐을 때, 한번만 클릭되도록
	public bool m_isCatch;

	// 이펙트
	public GameObject _clashParticle;
	
	private static AngryPointBoxManager _instance;
	
	//----------------------------------------------------------------------//
	// 상속받는 함수															//
	//----------------------------------------------------------------------//
	
	public static AngryPointBoxManager Instance
	{
		get
		{
			// Falls back to searching the scene, then to a new bare object; a created instance has
			// none of the inspector prefab references set.
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(AngryPointBoxManager)) as AngryPointBoxManager;
				if (_instance == null)
				{
					GameObject singleContainer = new GameObject("AngryPointBox Manager");
					_instance = singleContainer.AddComponent<AngryPointBoxManager>();
				}
			}
			
			// you need make sure that your class is the only one instance in scene.
			return _instance;
		}
	}
	
	// 초기화
	void Start()
	{
	}
	
	/// <summary>
	/// Must be called before ResetAngryPointBox or StopVelocityAnimation, which index all 15 slots
	/// of each array.
	/// </summary>
	public void LateStart()
	{
		// 프리팹 대입
		m_angryPointBoxs = new GameObject[15];
		m_angryPointBoxTurtles = new GameObject[15];
		m_angryPointBoxRays = new GameObject[15];
		
		// All 45 objects start at the same point until ResetAngryPointBox places them.
		Vector3 pos = new Vector3(100.0f, 100.0f, 0.0f);
		
		// 프리펩 생성
		for (int i=0; i<15; ++i)
		{
			m_angryPointBoxs[i] = Instantiate(m_angryPointBoxPrefeb, pos, Quaternion.identity) as GameObject;
			m_angryPointBoxTurtles[i] = Instantiate(m_angryPointBoxTurtlePrefeb, pos, Quaternion.identity) as GameObject;
			m_angryPointBoxRays[i] = Instantiate(m_angryPointBoxRayPrefeb, pos, Quaternion.identity) as GameObject;
		}
	}
	
	
	// 갱신
	void Update()
	{
		// Touches are only handled while the punch is past its ready state.
		if (PunchManager.Instance.m_collisionState != PunchManager.ECollisionState.eReady)
		{
			// 클릭했다면, isCatch를 비활성화
			if (!m_isCatch)
			{
				// 터치했을 때
				if (Input.GetMouseButton(0))
				{
					// 마우스 위치
					m_mousePos = Input.mousePosition;
					
					// Below height 245 the main camera is used and all target kinds are handled;
					// otherwise the back camera is used and only normal targets are handled.
					if (m_backCamera.transform.position.y < 245.0f)
					{
						// 마우스 위치에서 Ray 발사
						m_ray = Camera.main.ScreenPointToRay(m_mousePos);
						// The bool result is ignored; on a miss the out hit has a null collider,
						// which the next check relies on.
						Physics.Raycast(m_ray, out m_hit);
						
						// 무엇이 감지 됐으녀
						if (m_hit.collider != null)
						{
							// 악당(색연필,빨래바구니,해바라기,캔돌)
							if (m_hit.collider.gameObject.tag == "AngryPointRelese")
							{
								// 터치중(캐치대기중일때만 가능)
								if (m_hit.collider.GetComponent<AngryPoint>().m_isLive)
								{
									// 상태
									m_hit.collider.gameObject.GetComponent<AngryPoint>().Catch();
									
									// 연타 방지
									StartCoroutine(SlowWaitCatch());
								}
							}
							// 일반 악당(미니연필, 수첩, 작은 피규어 도둑)
							else if (m_hit.collider.gameObject.tag == "AngryPointNormal")
							{
								// 터치중(캐치대기중일때만 가능)
								if (m_hit.collider.GetComponent<AngryPointNormal>().m_isLive)
								{
									// 터치
									m_hit.collider.gameObject.GetComponent<AngryPointNormal>().Catch();
									
									// 연타 방지
									StartCoroutine(WaitCatch());
								}
							}
							// 아아템
							else if (m_hit.collider.tag == "ItemTimeMachine" || m_hit.collider.tag == "ItemMammothPowerUp")
							{
								// No delay coroutine is started for items, so only the item's own
								// m_isLive keeps it from being caught again.
								if (m_hit.collider.GetComponent<Item>().m_isLive) 
								{
									m_hit.collider.gameObject.GetComponent<Item>().Catch(); 
								} // end of if
							}
						}
						
					}
					// 백카메라 상태
					else
					{
						// 마우스 위치에서 Ray 발사
						m_ray = m_backCamera.camera.ScreenPointToRay(m_mousePos);
						// Hits from this camera go to BackCameraCatch, which also feeds the bonus
						// ruby counter.
						Physics.Raycast(m_ray, out m_hit);
						
						// 무엇이 감지 됐으녀
						if (m_hit.collider != null)
						{
							// 일반 악당(미니연필, 수첩, 작은 피규어 도둑)
							if (m_hit.collider.gameObject.tag == "AngryPointNormal")
							{
								// 터치중(캐치대기중일때만 가능)
								if (m_hit.collider.GetComponent<AngryPointNormal>().m_isLive)
								{
									// 터치
									m_hit.collider.gameObject.GetComponent<AngryPointNormal>().BackCameraCatch();
									
									// 연타 방지
									StartCoroutine(WaitCatch());
								}
							}
						}
					}
				}
				
				// 핑크색서랍을 깨지 못하고 실패할 경우
				if (m_bonusRubyGetCount >= m_bonusRubyChildCount)
				{
					// This check sits inside the !m_isCatch branch, so it is skipped while either
					// catch delay is running.
					ResetPigmentAP();
				}
			}
		}
	}
	
	// 연타방지
	IEnumerator SlowWaitCatch()
	{
		// While m_isCatch is true, Update skips all touch handling; this delay lasts only 0.005 s.
		m_isCatch = true;
		
		yield return new WaitForSeconds(0.005f);
		
		m_isCatch = false;
	}
	
	// 이펙트 연타방지
	IEnumerator WaitCatch()
	{
		// Same guard as SlowWaitCatch but held for 0.1 s, used after normal-target catches.
		m_isCatch = true;
		
		yield return new WaitForSeconds(0.1f);
		
		m_isCatch = false;
	}
	
	/// <summary>
	/// Clears the counter, replaces the current ruby with a random prefab, and sets the new target
	/// to that prefab's child count.
	/// </summary>
	public void ResetPigmentAP()
	{
		m_bonusRubyGetCount = 0;
		Destroy(m_bonusRuby);
		
		m_bonusRuby = Instantiate(m_bonusRubyPrefebs[Random.Range(0, m_bonusRubyPrefebs.Length)]) as GameObject;
		m_bonusRubyChildCount = m_bonusRuby.transform.childCount;
	}
	
	//----------------------------------------------------------------------//
	// 멤버 함수															//
	//----------------------------------------------------------------------//
	
	// 총알 발사
	public void ResetAngryPointBox(float a_posX, float a_velocityX) 
	{
		// 공의 운동거리
		float velocityX;
		
		// The spread of the rows scales with the punch force; the tutorial fixes it at 100.
		velocityX = GameManager.Instance.m_punchForce;
		
		// 튜토리얼이면
		if (GameManager.Instance.m_gameState == GameManager.EGameState.Tutorial)
		{
			velocityX = 100;
		}
		// end of if (m_gameState == EGameState.Tutorial)
		
		// 공 생성 위치 site
		float x1 = a_posX - velocityX * 0.1f;
		// With velocityX 100 and a_posX 0, the rows start at x = -10, 10 and 20.
		float x2 = a_posX + velocityX * 0.1f;
		float x3 = a_posX + velocityX * 0.2f;
		
		// These use integer Random.Range with an exclusive maximum, so y1 is 15 to 19, y2 70 to 79
		// and y3 150 to 159.
		float y1 = Random.Range(15, 20);
		float y2 = Random.Range(70, 80);
		float y3 = Random.Range(150, 160);
		
		// 공 생성 위치 site
		float yRate = Random.Range(0.017f, 0.022f);
		// Per-step offsets: with velocityX 100 and yRate 0.02, row 1 moves (9, 2), row 2 moves
		// (10, 2) and row 3 moves (16, 4.2) each step.
		float xAdd1 = velocityX * 0.09f;
		float yAdd1 = velocityX * yRate;
		float xAdd2 = velocityX * 0.1f;
		float yAdd2 = velocityX * yRate;
		float xAdd3 = velocityX * 0.16f;
		float yAdd3 = velocityX * (yRate + 0.022f);
		
		// 위치 속도
		Vector3 position = Vector3.zero;
		Vector3 velocity = Vector3.zero;
		// Only x is set, so every object moves sideways at 0.6 of a_velocityX; rows 2 and 3 move
		// at 1.1 and 1.2 times that.
		velocity.x = a_velocityX * 0.6f;
		
		// The first 8 steps climb and the last 7 descend, giving each row an arch. Row 1 from
		// (-10, 17) peaks at (62, 33) and ends at (125, 19).
		for (int i = 0; i < 15; ++i)
		{
			// 웃는공
			if (i < 8)
			{
				x1 += xAdd1;
				y1 += yAdd1;
				
				// 공 위치 셋팅
				position.x = x1;
				position.y = y1;
				
				// Every prefab must carry an AngryPointBox and a rigidbody; Reset runs before the
				// new position and velocity are set.
				m_angryPointBoxs[i].GetComponent<AngryPointBox>().Reset();
				m_angryPointBoxs[i].transform.position = position;
				m_angryPointBoxs[i].rigidbody.velocity = velocity;
				
				x2 += xAdd2;
				y2 += yAdd2;
				
				// 공 위치 셋팅
				position.x = x2;
				position.y = y2;
				
				m_angryPointBoxTurtles[i].GetComponent<AngryPointBox>().Reset();
				m_angryPointBoxTurtles[i].transform.position = position;
				m_angryPointBoxTurtles[i].rigidbody.velocity = velocity * 1.1f;
				
				x3 += xAdd3;
				y3 += yAdd3;
				
				// 공 위치 셋팅
				position.x = x3;
				position.y = y3;
				
				m_angryPointBoxRays[i].GetComponent<AngryPointBox>().Reset();
				m_angryPointBoxRays[i].transform.position = position;
				m_angryPointBoxRays[i].rigidbody.velocity = velocity * 1.2f;
			}
			// 슬픈공
			else
			{
				x1 += xAdd1;
				y1 -= yAdd1;
				
				// 공 위치 셋팅
				position.x = x1;
				position.y = y1;
				
				m_angryPointBoxs[i].GetComponent<AngryPointBox>().Reset();
				m_angryPointBoxs[i].transform.position = position;
				m_angryPointBoxs[i].rigidbody.velocity = velocity;
				
				x2 += xAdd2;
				y2 -= yAdd2;
				
				// 공 위치 셋팅
				position.x = x2;
				position.y = y2;
				
				m_angryPointBoxTurtles[i].GetComponent<AngryPointBox>().Reset();
				m_angryPointBoxTurtles[i].transform.position = position;
				m_angryPointBoxTurtles[i].rigidbody.velocity = velocity * 1.1f;
				
				x3 += xAdd3;
				y3 -= yAdd3;
				
				// 공 위치 셋팅
				position.x = x3;
				position.y = y3;
				
				m_angryPointBoxRays[i].GetComponent<AngryPointBox>().Reset();
				m_angryPointBoxRays[i].transform.position = position;
				m_angryPointBoxRays[i].rigidbody.velocity = velocity * 1.2f;
			}
		}
	}
	
	// 움직임 애니메이션 정지
	public void StopVelocityAnimation()
	{
		// Halts all 45 pooled objects: it zeroes their velocity and stops the animation on each
		// one's m_childObject.
		for (int i = 0; i < 15; ++i)
		{
			m_angryPointBoxs[i].rigidbody.velocity = Vector3.zero;
			m_angryPointBoxs[i].GetComponent<AngryPointBox>().m_childObject.animation.Stop();
			m_angryPointBoxTurtles[i].rigidbody.velocity = Vector3.zero;
			m_angryPointBoxTurtles[i].GetComponent<AngryPointBox>().m_childObject.animation.Stop();
			m_angryPointBoxRays[i].rigidbody.velocity = Vector3.zero;
			m_angryPointBoxRays[i].GetComponent<AngryPointBox>().m_childObject.animation.Stop();
		}
	}
}
