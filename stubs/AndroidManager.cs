// Stand-in for the Android plugin: Google Play billing, store rating and Facebook.
using System;
using UnityEngine;

public class AndroidManager : MonoBehaviour
{
	private static AndroidManager _instance;

	private bool m_billing;		// off: the device cannot pay (only tests turn it on)
	private bool m_facebook;	// signed in
	private int m_facebookScore;

	public static AndroidManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(AndroidManager)) as AndroidManager;
				if (_instance == null)
					_instance = new GameObject("AndroidManager").AddComponent<AndroidManager>();
			}
			return _instance;
		}
	}

	// Test only: purchases go through
	public void SetBillingForTest(bool on)
	{
		m_billing = on;
	}

	public bool CanInAppPurchase()
	{
		return m_billing;
	}

	public void InApp099() { Purchase("099"); }
	public void InApp299() { Purchase("299"); }
	public void InApp499() { Purchase("499"); }

	// Reports to the store screen as the native plugin does: waiting, then complete
	private void Purchase(string product)
	{
		Debug.Log("AndroidManager.InApp" + product + "()" + (m_billing ? "" : ": billing unavailable"));
		if (!m_billing)
			return;
		GameObject store = GameObject.Find("storeMenu");
		store.SendMessage("swPurchaseWindow", "1");
		store.SendMessage("swPurchaseWindow", "2");
	}

	public void Rating()
	{
		Debug.Log("AndroidManager.Rating()");
	}

	public void LoginFacebook()
	{
		m_facebook = true;
		Debug.Log("AndroidManager.LoginFacebook()");
	}

	public bool IsFacebook()
	{
		return m_facebook;
	}

	public void SendScoreFacebook(float score)
	{
		m_facebookScore = Math.Max(m_facebookScore, (int)score);
	}

	// "name,score," for the user
	public string GetScoreFacebook()
	{
		return "Me," + m_facebookScore + ",";
	}

	public void FacebookFeedCurrent(string distance)
	{
		Debug.Log("AndroidManager.FacebookFeedCurrent(" + distance + ")");
	}

	public void FacebookFeed(string distance)
	{
		Debug.Log("AndroidManager.FacebookFeed(" + distance + ")");
	}

	public void FacebookAppRequest()
	{
		Debug.Log("AndroidManager.FacebookAppRequest()");
	}
}
