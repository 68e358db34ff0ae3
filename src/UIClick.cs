/*
 * Plays the shared UI click sound effect whenever NGUI sends OnClick.
 */
using UnityEngine;

public class UIClick : MonoBehaviour
{
	void OnClick()
	{
		SoundManager.Instance.PlayEffect(SoundManager.EEffect.UIClick);		
	}
}
