// Stand-in for NGUI's TweenPosition: slides transform.localPosition between two points.
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration = 1f;

	private float m_factor;		// 0 = from, 1 = to
	private bool m_forward = true;
	private bool m_playing;

	// Plays from the current point towards to (forward) or back towards from
	public void Play(bool forward)
	{
		m_forward = forward;
		m_playing = true;
	}

	// Back to the start of the current direction
	public void Reset()
	{
		m_factor = m_forward ? 0f : 1f;
		transform.localPosition = from + (to - from) * m_factor;
	}

	void Update()
	{
		if (!m_playing)
			return;

		m_factor = Mathf.Clamp01(m_factor + (m_forward ? Time.deltaTime : -Time.deltaTime) / duration);
		if (m_factor == (m_forward ? 1f : 0f))
			m_playing = false;

		transform.localPosition = from + (to - from) * m_factor;
	}
}
