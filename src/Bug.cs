using UnityEngine;

public class Bug : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		// Plays "idle" on start; the loop wrap mode is set only after Play.
		animation.Play("idle");
		animation.wrapMode = WrapMode.Loop;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
