/*
 * Draws a full-screen texture whose alpha moves toward 0 or 1 each GUI pass, giving fades from and
 * to that texture; fadeIn and fadeOut set the direction, and FadeEnd reports once alpha has
 * reached 1.
 */
using UnityEngine;

public class CameraFade : MonoBehaviour {
	public Texture2D fadeTexture;

	private Texture2D m_fadeTexture;
	private bool fadeEnd;
	/// <summary>
	/// Static, so every instance shares one alpha; Start resets it to 1, fully covered.
	/// </summary>
	public static float alpha = 1f;
	 private float fadeSpeed = 0.5f;
	 private int drawDepth = -1000;
	 private float fadeDir = -1;
	 void Start()
	 {
		m_fadeTexture = new Texture2D(950,534);
		m_fadeTexture = fadeTexture;
	 	alpha = 1f;
		fadeEnd = false;

		fadeIn();
	 }
	 void OnGUI()
	 {
		// At 0.5 per second, a complete fade between 0 and 1 takes two seconds.
		alpha +=  fadeDir*fadeSpeed*Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);

		GUI.skin = null;
		GUI.color = new Color (GUI.color.r,GUI.color.g,GUI.color.b,alpha);
		GUI.depth = drawDepth;

		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),m_fadeTexture);
		
		// Once set, fadeEnd stays true until Start runs again.
		if (alpha == 1)
		{
			fadeEnd = true;	
		}
	 }

	 public bool FadeEnd()
	 {
		return fadeEnd;
	 }

	 public void fadeIn()
	{
		fadeDir = -1;
	}
	
	public void fadeOut()
	{
		fadeDir = 1;
	}
}
