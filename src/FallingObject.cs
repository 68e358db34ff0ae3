using UnityEngine;

/// <summary>
/// The meteor: falls toward BABA, flies once punched and bounces on the ground until it stops.
/// </summary>
public class FallingObject : MonoBehaviour
{
	// True while the meteor falls toward BABA
	public bool m_isLive;
	public bool m_isFlying;

	// Height of the meteor's centre when it touches the ground
	public float m_groundHeight = 1.0f;
	// A bounce slower than this ends the flight
	public float m_stopSpeed = 3.0f;

	float m_launchX;

	void Update()
	{
		if (!m_isFlying)
		{
			return;
		}

		GameManager.Instance.m_distance = transform.position.x - m_launchX;

		Vector3 velocity = rigidbody.velocity;
		if (transform.position.y <= m_groundHeight && velocity.y < 0.0f)
		{
			// The bounce keeps the BouncyLevel share of the fall speed.
			float bounce = -velocity.y * (0.3f + 0.04f * DataManager.Instance.BouncyLevel);
			transform.position = new Vector3(transform.position.x, m_groundHeight, transform.position.z);

			if (bounce < m_stopSpeed)
			{
				Stop();
				GameManager.Instance.Landing();
			}
			else
			{
				rigidbody.velocity = new Vector3(velocity.x * 0.8f, bounce, 0.0f);
			}
		}
	}

	public void Drop(Vector3 a_position, float a_speed)
	{
		transform.position = a_position;
		rigidbody.useGravity = false;
		rigidbody.velocity = new Vector3(0.0f, -a_speed, 0.0f);
		renderer.enabled = true;
		m_isLive = true;
		m_isFlying = false;
	}

	// Held still through the slow motion of the hit.
	public void Hit()
	{
		m_isLive = false;
		rigidbody.velocity = Vector3.zero;
	}

	public void Launch(float a_angle, float a_force)
	{
		m_launchX = transform.position.x;
		rigidbody.useGravity = true;
		rigidbody.velocity = new Vector3(Mathf.Cos(a_angle * Mathf.Deg2Rad) * a_force, Mathf.Sin(a_angle * Mathf.Deg2Rad) * a_force, 0.0f);
		m_isFlying = true;
	}

	public void Push(float a_force)
	{
		Vector3 velocity = rigidbody.velocity;
		rigidbody.velocity = new Vector3(velocity.x + a_force, Mathf.Abs(velocity.y) + a_force * 0.5f, 0.0f);
	}

	public void Stop()
	{
		m_isLive = false;
		m_isFlying = false;
		rigidbody.useGravity = false;
		rigidbody.velocity = Vector3.zero;
	}
}
