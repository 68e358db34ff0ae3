// Stand-in for NGUI's UIToggle: a checkbox or tab state.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public bool value;
}
