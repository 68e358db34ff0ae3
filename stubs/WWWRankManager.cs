// Stand-in for the client of the game's rank server: best scores per id, kept in memory.
using System;
using System.Collections.Generic;
using UnityEngine;

public class WWWRankManager : MonoBehaviour
{
	private static WWWRankManager _instance;

	private Dictionary<string, int[]> m_best = new Dictionary<string, int[]>();	// id -> { sumDistance, highDistance }
	private bool m_failForTest;

	public static WWWRankManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(WWWRankManager)) as WWWRankManager;
				if (_instance == null)
					_instance = new GameObject("WWWRankManager").AddComponent<WWWRankManager>();
			}
			return _instance;
		}
	}

	// Test only: the server answers false
	public void SetFailForTest(bool fail)
	{
		m_failForTest = fail;
	}

	public void UpdateScoreWrap(string id, int sumDistance, int highDistance, Action<bool> callback)
	{
		Debug.Log("WWWRankManager.UpdateScoreWrap(" + id + ", " + sumDistance + ", " + highDistance + ")" + (m_failForTest ? ": failed" : ""));
		if (m_failForTest)
		{
			callback(false);
			return;
		}
		int[] best;
		if (!m_best.TryGetValue(id, out best))
			m_best[id] = best = new int[2];
		best[0] = Math.Max(best[0], sumDistance);
		best[1] = Math.Max(best[1], highDistance);
		callback(true);
	}
}
