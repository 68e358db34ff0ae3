using UnityEngine;
using System.Collections;

/// <summary>
/// Normal villain: tapping flies it to the top-left corner, awards rubies and then destroys it.
/// </summary>
public class AngryPointNormal : MonoBehaviour 
{
	//----------------------------------------------------------------------//
	// 변수																	//
	//----------------------------------------------------------------------//
	
	public bool m_isLive;
	
	
	//----------------------------------------------------------------------//
	// 상속받는 함수															//
	//----------------------------------------------------------------------//
	
	// 초기화
	void Start()
	{
		m_isLive = true;
	}
	
	// 갱신
	void Update()
	{
		
	}
	
	/// <summary>
	/// Runs after a main-camera catch. moreRubySkillLevel N gives an N-in-10 chance of 9 rubies
	/// instead of 3; santa mode adds 3 or 1 more.
	/// </summary>
	IEnumerator Distroy()
	{
		// 이펙트 시간 만큼 기다린 이후에 (이펙트보다 빠르면 위치가 이상하게 된다)
		yield return new WaitForSeconds(0.3f);

		// Random.Range(1, 11) returns 1..10, so level 0 never triggers and level 10 or higher
		// always does.
		if (Random.Range(1, 11) <= DataManager.Instance.moreRubySkillLevel.Value)
		{
			GameManager.Instance.getRuby.Value += 9;
			DataManager.Instance.haveRuby.Value += 9;
			
			// 산타가 스킬 선택 사용 시
			if (DataManager.Instance.curCharMode.Value == DataManager.ECharMode.santa)
			{
				GameManager.Instance.getRuby.Value += 3;
				DataManager.Instance.haveRuby.Value += 3;
			}
		}
		else
		{
			GameManager.Instance.getRuby.Value += 3;
			DataManager.Instance.haveRuby.Value += 3;
	
			// 산타가 스킬 선택 사용 시
			if (DataManager.Instance.curCharMode.Value == DataManager.ECharMode.santa)
			{
				GameManager.Instance.getRuby.Value += 1;
				DataManager.Instance.haveRuby.Value += 1;
			}	

		}

		GameObject angryPointEffect = Instantiate(ParticleManager.Instance.m_angryPointEffectPrefeb) as GameObject;
		angryPointEffect.GetComponent<AngryPointEffect>().NormalEffect();

		// 삭제
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Back-camera catch: a fixed 3 rubies (+1 for santa), plus a point for the bonus gauge and for
	/// the pink drawer counter that ResetPigmentAP checks.
	/// </summary>
	IEnumerator BackDistroy()
	{
		// 이펙트 시간 만큼 기다린 이후에 (이펙트보다 빠르면 위치가 이상하게 된다)
		yield return new WaitForSeconds(0.3f);

		GameManager.Instance.getRuby.Value += 3;
		DataManager.Instance.haveRuby.Value += 3;

		// 산타가 스킬 선택 사용 시
		if (DataManager.Instance.curCharMode.Value == DataManager.ECharMode.santa)
		{
			GameManager.Instance.getRuby.Value += 1;
			DataManager.Instance.haveRuby.Value += 1;
		}

		// 보너스 레드 타임캡슐 게이지를 1 추가한다.
		GameManager.Instance.m_curAngryGuage += 1;

		// 핑크색 서랍을 얼마나 표시한 것인지 측정(초기화 위치)
		AngryPointBoxManager.Instance.m_bonusRubyGetCount += 1;

		// UI를 Show
		UIGame.Instance.ShowAngryPointEffect();

		// 삭제
		Destroy(this.gameObject);
	}

	public void Catch()
	{
		// Cleared first so the manager's m_isLive check stops repeat catches while the 0.3 s
		// flight runs.
		m_isLive = false;
		SoundManager.Instance.PlayEffect(SoundManager.EEffect.AngryPointCatch);

		// 상태 설정
		Vector3 pos;
		// Target is 10% from the left and 90% up the screen at depth 25; the 0.3 s tween matches
		// the wait in Distroy.
		pos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.1f, Screen.height * 0.9f, 25));
		iTween.MoveTo(this.gameObject, iTween.Hash("position", pos, "easeType", "linear", "time", 0.3));

        // 별 이펙트 생성
		GameObject star  = Instantiate(ParticleManager.Instance.m_starEffectPrefeb, this.transform.position, Quaternion.Euler(0, 0, Random.Range(0, 360))) as GameObject;
        star.GetComponent<StarEffect>().NormalEffect();

		// 지연된 삭제
		StartCoroutine(Distroy());
	}

	public void BackCameraCatch()
	{
		m_isLive = false;
		SoundManager.Instance.PlayEffect(SoundManager.EEffect.AngryPointCatch);
		
		// 상태 설정
		Vector3 pos;
		// Projects the same screen corner through the back camera so the flight fits that view.
		pos = FallingObjectManager.Instance.m_backCamera.camera.ScreenToWorldPoint(new Vector3(Screen.width * 0.1f, Screen.height * 0.9f, 25));
		iTween.MoveTo(this.gameObject, iTween.Hash("position", pos, "easeType", "linear", "time", 0.3));
		
        // 별 이펙트 생성
		GameObject star  = Instantiate(ParticleManager.Instance.m_starEffectPrefeb, this.transform.position, Quaternion.Euler(0, 0, Random.Range(0, 360))) as GameObject;
        star.GetComponent<StarEffect>().NormalEffect();
		
		// 지연된 삭제
		StartCoroutine(BackDistroy());
	}
	
	void OnTriggerEnter(Collider collider)
	{
		// 충돌 객체가 평면일 때
		if (collider.gameObject.tag == "Plane")
		{
			// Reflects vertical velocity with 60% retained, so each bounce off the plane loses
			// height.
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, -rigidbody.velocity.y * 0.6f, rigidbody.velocity.z);
		}
	}
	
	void OnTriggerStay(Collider collider)
	{
		// 충돌 객체가 평면일 때
		if (collider.tag == "Plane")
		{
			// 평면 이하로 내려가지 않게 함
			if (this.transform.position.y < 1.29f)
			{
				// Clamps to y 1.29 while overlapping the plane so the trigger never lets the
				// villain sink through.
				this.transform.position = new Vector3(this.transform.position.x, 1.29f, this.transform.position.z);
			}
		}
	}
}
