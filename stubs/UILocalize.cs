// Stand-in for NGUI's UILocalize: the localization key of a label.
using UnityEngine;

public class UILocalize : MonoBehaviour
{
	public string key;
}
