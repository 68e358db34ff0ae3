using UnityEngine;

/// <summary>
/// BABA's aim: dragging the finger up raises the angle and down lowers it, between 0 and m_maxAngle.
/// </summary>
public class AngleCalcu : MonoBehaviour
{
	public float m_angle = 45.0f;
	public float m_maxAngle = 70.0f;

	float m_pressY;
	float m_pressAngle;

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			m_pressY = Input.mousePosition.y;
			m_pressAngle = m_angle;
		}
		else if (Input.GetMouseButton(0))
		{
			// A drag of half the screen's height covers the whole range.
			m_angle = Mathf.Clamp(m_pressAngle + (Input.mousePosition.y - m_pressY) / (Screen.height * 0.5f) * m_maxAngle, 0.0f, m_maxAngle);
		}
	}
}
