/*
 * Holds the quests in a fixed table and pays each one once its target is met. CheckQuest walks the
 * table, skips quests already flagged in PlayerPrefs, and reads the live value for each quest's
 * kind through ReadValue from GameManager and DataManager. Each quest that is met is flagged, its
 * AP is added to DataManager.haveRuby and the completion counter goes up. The first quest met in a
 * call is kept in successQuest, questNum and CurQuestCompensation. NearQuest draws the first
 * unflagged quest, scaled from the 960x640 layout by CreateRect.
 */
using UnityEngine;

/// <summary>
/// The 55 quests: each reads a value of this run or a lasting record and pays AP once its target is
/// reached. "Quest{i}" is 1 in PlayerPrefs once quest i is done.
/// </summary>
public class QuestManager : MonoBehaviour
{
	// What a quest reads
	enum EQuestKind
	{
		Flight,			// longest flight of this run
		SumDistance,	// metres of this run
		RunAP,			// AP got in this run
		Score,			// this run's score
		Games,			// games finished
		FirstRow,		// gems caught from each box row
		SecondRow,
		ThirdRow,
		Moon,			// flights past the moon
		Jupiter,		// flights past Jupiter
		Touches			// touches that caught something
	};

	struct Quest
	{
		public string text;
		public EQuestKind kind;
		/// <summary>
		/// Compared as a float against ReadValue's result, so whole-number counters and metre
		/// distances share one test.
		/// </summary>
		public float target;
		/// <summary>
		/// AP added to DataManager.haveRuby when the quest is met.
		/// </summary>
		public int reward;

		public Quest(string a_text, EQuestKind a_kind, float a_target, int a_reward)
		{
			text = a_text;
			kind = a_kind;
			target = a_target;
			reward = a_reward;
		}
	}

	// Five rounds of the eleven kinds, each round harder and better paid
	static readonly Quest[] m_quests =
	{
		new Quest("Fly 500m in one flight.", EQuestKind.Flight, 500, 10),
		new Quest("Fly 1,000m in total in one game.", EQuestKind.SumDistance, 1000, 10),
		new Quest("Get 10 AP in one game.", EQuestKind.RunAP, 10, 10),
		new Quest("Score 2,000 in one game.", EQuestKind.Score, 2000, 10),
		new Quest("Play 3 games.", EQuestKind.Games, 3, 10),
		new Quest("Catch 20 gems from the first row.", EQuestKind.FirstRow, 20, 10),
		new Quest("Catch 20 gems from the second row.", EQuestKind.SecondRow, 20, 10),
		new Quest("Catch 20 gems from the third row.", EQuestKind.ThirdRow, 20, 10),
		new Quest("Fly past the moon once.", EQuestKind.Moon, 1, 10),
		new Quest("Fly past Jupiter once.", EQuestKind.Jupiter, 1, 10),
		new Quest("Catch things with 50 touches.", EQuestKind.Touches, 50, 10),

		new Quest("Fly 1,000m in one flight.", EQuestKind.Flight, 1000, 20),
		new Quest("Fly 3,000m in total in one game.", EQuestKind.SumDistance, 3000, 20),
		new Quest("Get 30 AP in one game.", EQuestKind.RunAP, 30, 20),
		new Quest("Score 5,000 in one game.", EQuestKind.Score, 5000, 20),
		new Quest("Play 10 games.", EQuestKind.Games, 10, 20),
		new Quest("Catch 50 gems from the first row.", EQuestKind.FirstRow, 50, 20),
		new Quest("Catch 50 gems from the second row.", EQuestKind.SecondRow, 50, 20),
		new Quest("Catch 50 gems from the third row.", EQuestKind.ThirdRow, 50, 20),
		new Quest("Fly past the moon 3 times.", EQuestKind.Moon, 3, 20),
		new Quest("Fly past Jupiter 3 times.", EQuestKind.Jupiter, 3, 20),
		new Quest("Catch things with 100 touches.", EQuestKind.Touches, 100, 20),

		new Quest("Fly 2,000m in one flight.", EQuestKind.Flight, 2000, 30),
		new Quest("Fly 6,000m in total in one game.", EQuestKind.SumDistance, 6000, 30),
		new Quest("Get 50 AP in one game.", EQuestKind.RunAP, 50, 30),
		new Quest("Score 8,000 in one game.", EQuestKind.Score, 8000, 30),
		new Quest("Play 30 games.", EQuestKind.Games, 30, 30),
		new Quest("Catch 100 gems from the first row.", EQuestKind.FirstRow, 100, 30),
		new Quest("Catch 100 gems from the second row.", EQuestKind.SecondRow, 100, 30),
		new Quest("Catch 100 gems from the third row.", EQuestKind.ThirdRow, 100, 30),
		new Quest("Fly past the moon 10 times.", EQuestKind.Moon, 10, 30),
		new Quest("Fly past Jupiter 5 times.", EQuestKind.Jupiter, 5, 30),
		new Quest("Catch things with 300 touches.", EQuestKind.Touches, 300, 30),

		new Quest("Fly 3,000m in one flight.", EQuestKind.Flight, 3000, 50),
		new Quest("Fly 10,000m in total in one game.", EQuestKind.SumDistance, 10000, 50),
		new Quest("Get 100 AP in one game.", EQuestKind.RunAP, 100, 50),
		new Quest("Score 15,000 in one game.", EQuestKind.Score, 15000, 50),
		new Quest("Play 50 games.", EQuestKind.Games, 50, 50),
		new Quest("Catch 300 gems from the first row.", EQuestKind.FirstRow, 300, 50),
		new Quest("Catch 300 gems from the second row.", EQuestKind.SecondRow, 300, 50),
		new Quest("Catch 300 gems from the third row.", EQuestKind.ThirdRow, 300, 50),
		new Quest("Fly past the moon 20 times.", EQuestKind.Moon, 20, 50),
		new Quest("Fly past Jupiter 10 times.", EQuestKind.Jupiter, 10, 50),
		new Quest("Catch things with 1,000 touches.", EQuestKind.Touches, 1000, 50),

		new Quest("Fly 5,000m in one flight.", EQuestKind.Flight, 5000, 100),
		new Quest("Fly 20,000m in total in one game.", EQuestKind.SumDistance, 20000, 100),
		new Quest("Get 200 AP in one game.", EQuestKind.RunAP, 200, 100),
		new Quest("Score 30,000 in one game.", EQuestKind.Score, 30000, 100),
		new Quest("Play 100 games.", EQuestKind.Games, 100, 100),
		new Quest("Catch 1,000 gems from the first row.", EQuestKind.FirstRow, 1000, 100),
		new Quest("Catch 1,000 gems from the second row.", EQuestKind.SecondRow, 1000, 100),
		new Quest("Catch 1,000 gems from the third row.", EQuestKind.ThirdRow, 1000, 100),
		new Quest("Fly past the moon 50 times.", EQuestKind.Moon, 50, 100),
		new Quest("Fly past Jupiter 20 times.", EQuestKind.Jupiter, 20, 100),
		new Quest("Catch things with 3,000 touches.", EQuestKind.Touches, 3000, 100)
	};

	// The last quest done, for the quest window (questNum = its index + 1) and the results screen
	public bool successQuest { get; set; }
	public int questNum;
	/// <summary>
	/// Set only by CheckQuest; nothing in this class clears these fields or successQuest.
	/// </summary>
	public int CurQuestCompensation;

	private static QuestManager _instance;

	public static QuestManager Instance
	{
		get
		{
			// Uses the first QuestManager found in the scene, or makes a new GameObject for one if
			// there is none.
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(QuestManager)) as QuestManager;
				if (_instance == null)
				{
					GameObject singleContainer = new GameObject("Quest Manager");
					_instance = singleContainer.AddComponent<QuestManager>();
				}
			}

			return _instance;
		}
	}

	public int QuestCompleteCount
	{
		// Reads the counter that CheckQuest raises by one per paid quest; it does not recount the
		// PlayerPrefs flags.
		get { return DataManager.Instance._achevieCount.Value; }
	}

	public string GetQuestContent(int i)
	{
		// i is the 0-based table index, so 0 to 54; any other value throws
		// IndexOutOfRangeException.
		return m_quests[i].text;
	}

	bool IsDone(int i)
	{
		// A missing key reads as 0, so a quest never flagged counts as not done.
		return PlayerPrefs.GetInt("Quest" + i.ToString()) == 1;
	}

	float ReadValue(EQuestKind kind)
	{
		GameManager game = GameManager.Instance;
		DataManager data = DataManager.Instance;

		switch (kind)
		{
		case EQuestKind.Flight:
			// With m_distance 200 and highDistance 600 this returns 600, which meets the 500 m
			// target even though the current flight is shorter.
			return Mathf.Max(game.m_distance, game.highDistance.Value);
		case EQuestKind.SumDistance:
			return game.sumDistance.Value;
		case EQuestKind.RunAP:
			return game.getRuby.Value;
		case EQuestKind.Score:
			return game.m_totalScore;
		case EQuestKind.Games:
			return data.GameCount;
		case EQuestKind.FirstRow:
			return data.PelicanCount;
		case EQuestKind.SecondRow:
			return data.TurtleCount;
		case EQuestKind.ThirdRow:
			return data.RayCount;
		case EQuestKind.Moon:
			return data.MoonCount;
		case EQuestKind.Jupiter:
			return data.JupiterCount;
		default:
			// Touches lands here, and so would any kind without its own case.
			return data.RayHitCount;
		}
	}

	// Called at each landing and at the end of a run. Every quest met is paid and marked; the
	// window shows the first of them.
	public void CheckQuest()
	{
		// Lets only the first quest met in this call fill the result fields, while later ones are
		// still paid.
		bool first = true;

		for (int i = 0; i < m_quests.Length; i++)
		{
			// A done quest is skipped before ReadValue runs. With GameCount 3, "Play 3 games"
			// (target 3) passes, but "Play 10 games" fails 3 < 10 and stays open.
			if (IsDone(i) || ReadValue(m_quests[i].kind) < m_quests[i].target)
				continue;

			// A first run scoring 6,000 meets both Score 2,000 (index 3) and Score 5,000 (index
			// 14) in one pass. Both are flagged and paid, for 10 + 20 AP.
			PlayerPrefs.SetInt("Quest" + i.ToString(), 1);
			DataManager.Instance.haveRuby.Value += m_quests[i].reward;
			DataManager.Instance._achevieCount.Value += 1;
			GameManager.Instance.m_isQuestComplete = true;

			if (first)
			{
				first = false;
				successQuest = true;
				// In the 6,000 example this records index 3, so questNum is 4 and
				// CurQuestCompensation is 10.
				questNum = i + 1;
				CurQuestCompensation = m_quests[i].reward;
			}
		}
	}

	// Labels the first quest not done, top centre of the play screen
	public void NearQuest(GUIStyle style)
	{
		// Table order puts every round-one quest before any round-two one. When all 55 are done,
		// nothing is drawn.
		for (int i = 0; i < m_quests.Length; i++)
		{
			if (!IsDone(i))
			{
				// Must run inside OnGUI, as GUI.Label does.
				GUI.Label(CreateRect(new Rect(180.0f, 10.0f, 600.0f, 50.0f)), m_quests[i].text, style);
				return;
			}
		}
	}

	// 960x640 layout to the screen, as the menus do
	private Rect CreateRect(Rect rectInput)
	{
		Rect rect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		// Each axis scales on its own, so the layout stretches on other aspect ratios. On
		// 1920x1080, x 180 becomes 360, y 10 becomes 16.875, width 600 becomes 1200 and height 50
		// becomes 84.375.
		rect.x = Screen.width * (rectInput.x / 960.0f);
		rect.y = Screen.height * (rectInput.y / 640.0f);
		rect.width = Screen.width * (rectInput.width / 960.0f);
		rect.height = Screen.height * (rectInput.height / 640.0f);
		return rect;
	}
}
