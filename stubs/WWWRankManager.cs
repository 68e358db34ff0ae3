// Stand-in for the client of the game's rank server: best scores per id, kept in memory.
using System;
using System.Collections.Generic;
using UnityEngine;

public class WWWRankManager : MonoBehaviour
{
	private static WWWRankManager _instance;

	private Dictionary<string, int[]> m_best = new Dictionary<string, int[]>();	// id -> { sumDistance, highDistance }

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

	public void UpdateScoreWrap(string id, int sumDistance, int highDistance, Action<bool> callback)
	{
		Debug.Log("WWWRankManager.UpdateScoreWrap(" + id + ", " + sumDistance + ", " + highDistance + ")");
		int[] best;
		if (!m_best.TryGetValue(id, out best))
			m_best[id] = best = new int[2];
		best[0] = Math.Max(best[0], sumDistance);
		best[1] = Math.Max(best[1], highDistance);
		callback(true);
	}
}
