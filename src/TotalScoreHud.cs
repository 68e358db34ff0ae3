/*
 * Each frame in the Start or Paues state, shows GameManager's total score on eight digit sprites,
 * hiding them in every other state. aniSprite extracts one decimal digit per sprite, from ones up
 * to ten-millions. It then slides that sprite's material offset to the matching cell of a
 * ten-column texture strip.
 */
using UnityEngine;

public class TotalScoreHud : MonoBehaviour {

	private GameManager m_gameManager;

	// Hud 넘버
	public GameObject m_number1;
	public GameObject m_number2;
	public GameObject m_number3;
	public GameObject m_number4;
	public GameObject m_number5;
	public GameObject m_number6;
	public GameObject m_number7;
	public GameObject m_number8;

	//1의자리 넘버값
	readonly string m_num1 = "number1";
	readonly string m_num2 = "number2";
	readonly string m_num3 = "number3";
	readonly string m_num4 = "number4";
	readonly string m_num5 = "number5";
	readonly string m_num6 = "number6";
	readonly string m_num7 = "number7";
	readonly string m_num8 = "number8";
	public float m_score;
	float m_columnSize;
	float m_rowSize;
	Vector2 m_size;
	Vector2 m_offset;
	// Use this for initialization
	void Start () 
	{
		m_gameManager = GameManager.Instance;
		m_columnSize = 10;
		m_rowSize = 1;
		// A scale of (0.1, 1) shows one tenth of the texture width, which is a single digit cell.
		m_size = new Vector2(1/m_columnSize, 1/m_rowSize);
		m_offset = new Vector2(0,0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		//시작전는 점수 출력 x
		//점수는 게임매니저에 값이 변함
		if(m_gameManager.m_gameState == GameManager.EGameState.Start || m_gameManager.m_gameState == GameManager.EGameState.Paues)
		{
			// The score is copied before the digit calls, so all eight sprites read the same value
			// this frame.
			m_score = m_gameManager.m_totalScore;
			aniSprite(m_number1, m_num1);
			aniSprite(m_number2, m_num2);
			aniSprite(m_number3, m_num3);
			aniSprite(m_number4, m_num4);
			aniSprite(m_number5, m_num5);
			aniSprite(m_number6, m_num6);
			aniSprite(m_number7, m_num7);
			aniSprite(m_number8, m_num8);
			
			m_number1.renderer.enabled = true;
			m_number2.renderer.enabled = true;
			m_number3.renderer.enabled = true;
			m_number4.renderer.enabled = true;
			m_number5.renderer.enabled = true;
			m_number6.renderer.enabled = true;
			m_number7.renderer.enabled = true;
			m_number8.renderer.enabled = true;

		}
		else
		{
			// Outside Start and Paues, the sprites are hidden but their last offsets are kept.
			m_number1.renderer.enabled = false;
			m_number2.renderer.enabled = false;
			m_number3.renderer.enabled = false;
			m_number4.renderer.enabled = false;
			m_number5.renderer.enabled = false;
			m_number6.renderer.enabled = false;
			m_number7.renderer.enabled = false;
			m_number8.renderer.enabled = false;
		}
	}
	//숫자 스프라이트
	void aniSprite(GameObject spriteObject, string type)
	{
		//m_score 에 해당 우너소단위 숫자를 정한다.
		float num = m_score;
		// Only one of these string comparisons matches per call, which picks the power of ten to
		// divide by.
		if(type == m_num1)
		{
			num = ((int)num) % 10;
		}
		if(type == m_num2)
		{
			num = ((int)(num*0.1f)) % 10;
		}
		if(type == m_num3)
		{
			num = ((int)(num*0.01f)) % 10;
		}
		if(type == m_num4)
		{
			num = ((int)(num*0.001f)) % 10;
		}
		if(type == m_num5)
		{
			num = ((int)(num*0.0001f)) % 10;
		}
		if(type == m_num6)
		{
			num = ((int)(num*0.00001f)) % 10;
		}
		if(type == m_num7)
		{
			num = ((int)(num*0.000001f)) % 10;
		}
		if(type == m_num8)
		{
			// Example: 12345678 times 0.0000001 is about 1.23, truncated to 1, giving the
			// ten-millions digit. Higher digits are dropped by the mod 10.
			num = ((int)(num*0.0000001f)) % 10;
		}
		//숫자 배치
		m_offset.x = (num % m_columnSize) * m_size.x;
		spriteObject.renderer.material.mainTextureOffset = m_offset;
		spriteObject.renderer.material.mainTextureScale = m_size;
	}
}
