/*
 * Plays AngryPointAni fast or slowly, then destroys its object once playback ends.
 */
using UnityEngine;

public class AngryPointEffect : MonoBehaviour 
{

	public void FastEffect()
	{
		animation["AngryPointAni"].speed = 80;
		animation.Play();
	}

	public void NormalEffect()
	{
		animation["AngryPointAni"].speed = 2;
		animation.Play();
	}

	void Update () 
	{
		if (animation.isPlaying == false)
		{
			Destroy(gameObject);
		}
	}
}
