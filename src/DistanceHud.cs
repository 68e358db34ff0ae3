/*
 * Each frame in the Start or Tutorial state, shows GameManager's distance on five digit sprites
 * and a meter sprite, but only while PunchManager is not in the NORMAL collision state and lives
 * remain. Each digit picks one cell of a ten-column texture strip by moving its material's texture
 * offset.
 */
using UnityEngine;

public class DistanceHud : MonoBehaviour {
	private GameManager m_gameManager;

	// Hud 넘버
	public GameObject m_number1;
	public GameObject m_number2;
	public GameObject m_number3;
	public GameObject m_number4;
	public GameObject m_number5;
	public GameObject m_meter;

	//1의자리 넘버값
	readonly string m_num1 = "number1";
	readonly string m_num2 = "number2";
	readonly string m_num3 = "number3";
	readonly string m_num4 = "number4";
	readonly string m_num5 = "number5";
	public float m_score;

	public GameObject m_angryPoint;
	float m_columnSize;
	float m_rowSize;
	Vector2 m_size;
	Vector2 m_offset;
	float m_prevNum;
		// Use this for initialization
	void Start () 
	{
		m_gameManager = GameManager.Instance;
		m_columnSize = 10;
		m_rowSize = 1;
		// Ten columns by one row gives a scale of (0.1, 1), so each digit cell is a tenth of the
		// texture width.
		m_size = new Vector2(1/m_columnSize, 1/m_rowSize);
		m_offset = new Vector2(0,0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		//시작전는 거리 출력 x
		//거리는 게임매니저에 값이 변함
		if(m_gameManager.m_gameState == GameManager.EGameState.Start || m_gameManager.m_gameState == GameManager.EGameState.Tutorial)
		{
			m_score = m_gameManager.m_distance;
			// The cap keeps the value within the five digit sprites.
			if(m_score > 99999)
			{
				m_score = 99999;
			}
			//정상 상태시 안출력
			if(PunchManager.Instance.m_collisionState == PunchManager.ECollisionState.NORMAL)
			{
				m_number1.renderer.enabled = false;
				m_number2.renderer.enabled = false;
				m_number3.renderer.enabled = false;
				m_number4.renderer.enabled = false;
				m_number5.renderer.enabled = false;
				m_meter.renderer.enabled = false;
				// Resetting means the hundreds-digit change check starts from zero at the next
				// collision.
				m_prevNum = 0;
			}
			//충돌상태시에만 출력
			else
			{
				//목숨이 0개가 아니면
				if(GameManager.Instance.m_lifeNumber > 0)
				{
					aniSprite(m_number1, m_num1);
					aniSprite(m_number2, m_num2);
					aniSprite(m_number3, m_num3);
					aniSprite(m_number4, m_num4);
					aniSprite(m_number5, m_num5);
					
					m_number1.renderer.enabled = true;
					m_number2.renderer.enabled = true;
					m_number3.renderer.enabled = true;
					m_number4.renderer.enabled = true;
					m_number5.renderer.enabled = true;
					m_meter.renderer.enabled = true;
				}
			}
		}
		else
		{
			m_number1.renderer.enabled = false;
			m_number2.renderer.enabled = false;
			m_number3.renderer.enabled = false;
			m_number4.renderer.enabled = false;
			m_number5.renderer.enabled = false;
			m_meter.renderer.enabled = false;
		}
	}
	//숫자 스프라이트
	void aniSprite(GameObject spriteObject, string type)
	{
		//m_score 에 해당 우너소단위 숫자를 정한다.
		float num = m_score;
		if(type == m_num1)
		{
			num = ((int)num) % 10;
		}
		if(type == m_num2)
		{
			// Example: score 4567 times 0.1 is 456.7, truncated to 456, and mod 10 gives tens
			// digit 5.
			num = ((int)(num*0.1f)) % 10;
		}
		if(type == m_num3)
		{
			num = ((int)(num*0.01f)) % 10;
			// Fires when the hundreds digit changes to 0 or 5. For example, distance 499 then 500
			// gives 4 then 5, which plays ScoreAni at triple speed and adds one angry point.
			if(num != m_prevNum && (num % 5) == 0)
			{
				animation.Play();
				animation["ScoreAni"].speed = 3.0f;
				GameManager.Instance.m_curAngryPoint++;
			}
			m_prevNum = num;
		}
		if(type == m_num4)
		{
			num = ((int)(num*0.001f)) % 10;
		}
		if(type == m_num5)
		{
			num = ((int)(num*0.0001f)) % 10;
		}
	
		//숫자 배치
		m_offset.x = (num % m_columnSize) * m_size.x;

		spriteObject.renderer.material.mainTextureOffset = m_offset;
		spriteObject.renderer.material.mainTextureScale = m_size;
	}

}
