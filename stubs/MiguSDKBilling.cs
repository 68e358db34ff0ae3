// Stand-in for the Migu billing SDK: the device's music setting and screenshot sharing.
using UnityEngine;

public class MiguSDKBilling : MonoBehaviour
{
	private static MiguSDKBilling _instance;

	public static MiguSDKBilling instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(MiguSDKBilling)) as MiguSDKBilling;
				if (_instance == null)
					_instance = new GameObject("MiguSDKBilling").AddComponent<MiguSDKBilling>();
			}
			return _instance;
		}
	}

	// The device's music setting is on.
	public bool IsMusicEnabled()
	{
		return true;
	}

	public void Share_Screenshot()
	{
		Debug.Log("MiguSDKBilling.Share_Screenshot()");
	}
}
