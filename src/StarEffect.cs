using UnityEngine;

/// <summary>
/// The star shown where something was caught; it plays once and removes itself.
/// </summary>
public class StarEffect : MonoBehaviour
{
	// Every catch by touch shows one star, so the star also counts it in the ray-hit record.
	public void NormalEffect()
	{
		DataManager.Instance.RayHitCount += 1;
		animation.Play();
	}

	void Update()
	{
		if (animation.isPlaying == false)
		{
			Destroy(gameObject);
		}
	}
}
