using UnityEngine;

/// <summary>
/// An AP gem of a box row: a touch catches it at once for one AP, and it stays hidden until its box
/// is reset.
/// </summary>
public class AngryPoint : MonoBehaviour
{
	public bool m_isLive;

	// The row it belongs to: 0 box, 1 turtle, 2 ray
	public int m_row;

	public void Catch()
	{
		m_isLive = false;
		renderer.enabled = false;
		SoundManager.Instance.PlayEffect(SoundManager.EEffect.AngryPointCatch);

		GameManager.Instance.getRuby.Value += 1;
		DataManager.Instance.haveRuby.Value += 1;

		if (m_row == 0)
		{
			DataManager.Instance.PelicanCount += 1;
		}
		else if (m_row == 1)
		{
			DataManager.Instance.TurtleCount += 1;
		}
		else
		{
			DataManager.Instance.RayCount += 1;
		}

		GameObject star = Instantiate(ParticleManager.Instance.m_starEffectPrefeb, transform.position, Quaternion.identity) as GameObject;
		star.GetComponent<StarEffect>().NormalEffect();

		TutorialManager.Instance.CatchAngryPoint();
	}
}
