using UnityEngine;

/// <summary>
/// The player's lasting data: wallet, skill levels, items, skin and records, all kept in PlayerPrefs.
/// The older int properties and the newer GameValue fields name the same values.
/// </summary>
public class DataManager : MonoBehaviour
{
	// Same order as StoreMenu's SKIN, so a SKIN index is a mode
	public enum ECharMode
	{
		normal,
		zombie,
		golem,
		gang,
		robot,
		santa,
		panda
	};

	// Set here, not in Start, because other objects read them before this one starts
	public GameValue<int> haveRuby = new GameValue<int>("haveRuby", 0);
	public GameValue<int> moreRubySkillLevel = new GameValue<int>("moreRubySkillLevel", 0);
	public GameValue<int> gamePlayCount = new GameValue<int>("gamePlayCount", 0);
	public GameValue<int> _achevieCount = new GameValue<int>("achieveCount", 0);
	public GameValue<float> highSumDistance = new GameValue<float>("highSumDistance", 0.0f);
	public GameValue<ECharMode> curCharMode = new GameValue<ECharMode>("curCharMode", ECharMode.normal);

	readonly string[] m_charNames = { "Giant BABA", "Zombie BABA", "Golem BABA", "Gang BABA", "Robot BABA", "Santa BABA", "Panda BABA" };

	private static DataManager _instance;

	public static DataManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(DataManager)) as DataManager;
				if (_instance == null)
				{
					GameObject singleContainer = new GameObject("Data Manager");
					_instance = singleContainer.AddComponent<DataManager>();
				}
			}

			return _instance;
		}
	}

	// AP wallet
	public int AngryPoint
	{
		get { return haveRuby.Value; }
		set { haveRuby.Value = value; }
	}

	public int CharMode
	{
		get { return (int)curCharMode.Value; }
		set { curCharMode.Value = (ECharMode)value; }
	}

	// Games finished
	public int GameCount
	{
		get { return gamePlayCount.Value; }
		set { gamePlayCount.Value = value; }
	}

	public int APGetLevel
	{
		get { return moreRubySkillLevel.Value; }
		set { moreRubySkillLevel.Value = value; }
	}

	public int ForceLevel
	{
		get { return PlayerPrefs.GetInt("ForceLevel"); }
		set { PlayerPrefs.SetInt("ForceLevel", value); }
	}

	public int BouncyLevel
	{
		get { return PlayerPrefs.GetInt("BouncyLevel"); }
		set { PlayerPrefs.SetInt("BouncyLevel", value); }
	}

	// Item counts
	public int TimeMachine
	{
		get { return PlayerPrefs.GetInt("TimeMachine"); }
		set { PlayerPrefs.SetInt("TimeMachine", value); }
	}

	public int MammothPowerUp
	{
		get { return PlayerPrefs.GetInt("MammothPowerUp"); }
		set { PlayerPrefs.SetInt("MammothPowerUp", value); }
	}

	// Records
	public int HighScore
	{
		get { return PlayerPrefs.GetInt("HighScore"); }
		set { PlayerPrefs.SetInt("HighScore", value); }
	}

	public int HighDistance
	{
		get { return PlayerPrefs.GetInt("HighDistance"); }
		set { PlayerPrefs.SetInt("HighDistance", value); }
	}

	public int HighAngryPoint
	{
		get { return PlayerPrefs.GetInt("HighAngryPoint"); }
		set { PlayerPrefs.SetInt("HighAngryPoint", value); }
	}

	// Gems caught from the first, second and third box row
	public int PelicanCount
	{
		get { return PlayerPrefs.GetInt("PelicanCount"); }
		set { PlayerPrefs.SetInt("PelicanCount", value); }
	}

	public int TurtleCount
	{
		get { return PlayerPrefs.GetInt("TurtleCount"); }
		set { PlayerPrefs.SetInt("TurtleCount", value); }
	}

	public int RayCount
	{
		get { return PlayerPrefs.GetInt("RayCount"); }
		set { PlayerPrefs.SetInt("RayCount", value); }
	}

	// Flights past the moon and Jupiter marks
	public int MoonCount
	{
		get { return PlayerPrefs.GetInt("MoonCount"); }
		set { PlayerPrefs.SetInt("MoonCount", value); }
	}

	public int JupiterCount
	{
		get { return PlayerPrefs.GetInt("JupiterCount"); }
		set { PlayerPrefs.SetInt("JupiterCount", value); }
	}

	// Touches that caught something
	public int RayHitCount
	{
		get { return PlayerPrefs.GetInt("RayHitCount"); }
		set { PlayerPrefs.SetInt("RayHitCount", value); }
	}

	// 1 once the review reward was given
	public int IsRating
	{
		get { return PlayerPrefs.GetInt("IsRating"); }
		set { PlayerPrefs.SetInt("IsRating", value); }
	}

	public string CurCharacterName()
	{
		return m_charNames[(int)curCharMode.Value];
	}
}
