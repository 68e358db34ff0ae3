// Stand-in for iTween: a linear MoveTo, done by an iTween component on the moving object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private Vector3 m_from;
	private Vector3 m_to;
	private float m_time;
	private float m_elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	// Moves transform.position to args["position"] over args["time"] seconds; replaces a running move
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>();
		if (tween == null)
			tween = target.AddComponent<iTween>();

		tween.m_from = target.transform.position;
		tween.m_to = (Vector3)args["position"];
		tween.m_time = Convert.ToSingle(args["time"]);
		tween.m_elapsed = 0f;
		tween.enabled = true;
	}

	void Update()
	{
		m_elapsed += Time.deltaTime;
		float t = Mathf.Clamp01(m_elapsed / m_time);
		transform.position = m_from + (m_to - m_from) * t;
		if (t >= 1f)
			enabled = false;
	}
}
