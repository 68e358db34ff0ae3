using UnityEngine;

/// <summary>
/// One row of the Facebook ranking list: rank, name and score.
/// </summary>
public class LankUser : MonoBehaviour
{
	public UILabel m_lank;
	public UILabel m_name;
	public UILabel m_score;
}
