using UnityEngine;

/// <summary>
/// A time machine or mammoth power-up carried in a bonus set; a touch adds one to that item's count.
/// </summary>
public class Item : MonoBehaviour
{
	public bool m_isLive = true;

	public void Catch()
	{
		m_isLive = false;

		// The store caps item counts at 99 too.
		if (gameObject.tag == "ItemTimeMachine")
		{
			if (DataManager.Instance.TimeMachine < 99)
			{
				DataManager.Instance.TimeMachine += 1;
			}
		}
		else if (DataManager.Instance.MammothPowerUp < 99)
		{
			DataManager.Instance.MammothPowerUp += 1;
		}

		GameObject star = Instantiate(ParticleManager.Instance.m_starEffectPrefeb, transform.position, Quaternion.identity) as GameObject;
		star.GetComponent<StarEffect>().NormalEffect();

		// Taken from its bonus set like a caught villain, so a fully taken set is replaced.
		AngryPointBoxManager.Instance.m_bonusRubyGetCount += 1;

		Destroy(gameObject);
	}
}
