using UnityEngine;

/// <summary>
/// A pooled box of one AP row; AngryPointBoxManager places it and Reset makes its gem catchable again.
/// </summary>
public class AngryPointBox : MonoBehaviour
{
	// The gem (AngryPoint) this box carries
	public GameObject m_childObject;

	public void Reset()
	{
		m_childObject.GetComponent<AngryPoint>().m_isLive = true;
		m_childObject.renderer.enabled = true;
		m_childObject.animation.Play();
	}
}
