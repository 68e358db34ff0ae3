/*
 * Gives other code one shared place to reach the scene's effect prefabs, found through Instance on
 * first use and cached after.
 */
using UnityEngine;

/// <summary>
/// Holds the effect prefabs that catches spawn.
/// </summary>
public class ParticleManager : MonoBehaviour
{
	/// <summary>
	/// UIGame.ShowAngryPointEffect spawns this one; Item.Catch spawns the star below.
	/// </summary>
	public GameObject m_angryPointEffectPrefeb;
	public GameObject m_starEffectPrefeb;

	private static ParticleManager _instance;

	public static ParticleManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(ParticleManager)) as ParticleManager;
				if (_instance == null)
				{
					// Made only when the scene has none, and then its prefab fields start
					// unassigned.
					GameObject singleContainer = new GameObject("Particle Manager");
					_instance = singleContainer.AddComponent<ParticleManager>();
				}
			}

			return _instance;
		}
	}
}
