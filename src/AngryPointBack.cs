/*
 * Each frame, shows the renderer only in the Start or Paues game state, hiding it otherwise.
 */
using UnityEngine;

public class AngryPointBack : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if(GameManager.Instance.m_gameState == GameManager.EGameState.Start || GameManager.Instance.m_gameState == GameManager.EGameState.Paues)
		{
			renderer.enabled = true;
		}
		else
		{
			renderer.enabled = false;
		}
	}
}
