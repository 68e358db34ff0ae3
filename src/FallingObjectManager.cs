using UnityEngine;

/// <summary>
/// Drops the meteor above BABA and keeps the main and back cameras on it while it flies.
/// </summary>
public class FallingObjectManager : MonoBehaviour
{
	// The meteor, carrying FallingObject and a Rigidbody
	public GameObject m_meteoParent;
	public GameObject m_backCamera;

	public Vector3 m_dropPosition = new Vector3(2.0f, 40.0f, 0.0f);
	public float m_fallSpeed = 8.0f;
	// The tutorial's meteor falls from lower and slower.
	public Vector3 m_tutorialDropPosition = new Vector3(2.0f, 20.0f, 0.0f);
	public float m_tutorialFallSpeed = 5.0f;

	Vector3 m_mainCameraHome;
	Vector3 m_backCameraHome;
	bool m_isHomeSet;

	private static FallingObjectManager _instance;

	public static FallingObjectManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(FallingObjectManager)) as FallingObjectManager;
				if (_instance == null)
				{
					GameObject singleContainer = new GameObject("FallingObject Manager");
					_instance = singleContainer.AddComponent<FallingObjectManager>();
				}
			}

			return _instance;
		}
	}

	void LateUpdate()
	{
		PunchManager.ECollisionState state = PunchManager.Instance.m_collisionState;
		if (m_isHomeSet && (state == PunchManager.ECollisionState.eFly || state == PunchManager.ECollisionState.eSlow))
		{
			// Both cameras keep the meteor where it was at launch, and never look below their home.
			Vector3 pos = m_meteoParent.transform.position;
			Follow(Camera.main.transform, m_mainCameraHome, pos);
			Follow(m_backCamera.transform, m_backCameraHome, pos);
		}
	}

	void Follow(Transform a_camera, Vector3 a_home, Vector3 a_target)
	{
		a_camera.position = new Vector3(a_target.x + a_home.x - m_dropPosition.x, Mathf.Max(a_target.y, a_home.y), a_home.z);
	}

	public void CreateMeteo()
	{
		Drop(m_dropPosition, m_fallSpeed);
	}

	public void TutorilaCreateMeteo()
	{
		Drop(m_tutorialDropPosition, m_tutorialFallSpeed);
	}

	void Drop(Vector3 a_position, float a_speed)
	{
		CameraHome();
		m_meteoParent.GetComponent<FallingObject>().Drop(a_position, a_speed);
	}

	public void ClearMeteo()
	{
		CameraHome();
		m_meteoParent.GetComponent<FallingObject>().Stop();
		m_meteoParent.renderer.enabled = false;
	}

	// Cameras go back to where the scene placed them.
	void CameraHome()
	{
		if (!m_isHomeSet)
		{
			m_mainCameraHome = Camera.main.transform.position;
			m_backCameraHome = m_backCamera.transform.position;
			m_isHomeSet = true;
		}
		Camera.main.transform.position = m_mainCameraHome;
		m_backCamera.transform.position = m_backCameraHome;
	}
}
