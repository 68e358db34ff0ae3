using UnityEngine;

/// <summary>
/// The play screen's effects.
/// </summary>
public class UIGame : MonoBehaviour
{
	private static UIGame _instance;

	public static UIGame Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(UIGame)) as UIGame;
				if (_instance == null)
				{
					GameObject singleContainer = new GameObject("UI Game");
					_instance = singleContainer.AddComponent<UIGame>();
				}
			}

			return _instance;
		}
	}

	// The quick AP burst of a back-camera catch.
	public void ShowAngryPointEffect()
	{
		GameObject angryPointEffect = Instantiate(ParticleManager.Instance.m_angryPointEffectPrefeb) as GameObject;
		angryPointEffect.GetComponent<AngryPointEffect>().FastEffect();
	}
}
