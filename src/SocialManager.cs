using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Singleton that signs in to the platform social service and reports scores and achievement
/// progress.
/// </summary>
public class SocialManager : MonoBehaviour {

	public static SocialManager _instance = null;
	// this is need to access the class from other classes without need of instance of the objeect
	public static SocialManager Instance
	{
		get{
			// Looks for an existing component in the scene first, and builds a new GameObject only
			// if none is found, so callers never get null.
			if(_instance == null)
			{
				// because this class inherits from MonoBehavior we need to cast to this class
				// when we using FindObjectOfType
				_instance = FindObjectOfType(typeof(SocialManager)) as SocialManager;
				
				// if the SocialManager doesn't exist, create it.
				if(_instance == null)
				{
					GameObject obj = new GameObject("SocialManager");
					_instance = obj.AddComponent<SocialManager>();
				}
			}
			return _instance;
		}
	}

	// we make sure to clear the instance when applicatio qits
	public void OnApplicationQuit()
	{
		// Cleared on quit so the getter does not return a destroyed object afterwards.
		_instance = null;
	}

	/// <summary>
	/// Set only by the sign-in callback, which can run some frames after Start; stays false until
	/// then and if sign-in fails.
	/// </summary>
	public bool m_isSocialConnect = false; 

	// Use this for initialization
	void Start () 
	{
		// authenticate user
		Social.localUser.Authenticate((bool success) => {
			// handle success or failure
			if(success)
			{
				m_isSocialConnect = true;
				Debug.Log("Authentication successful");
				string userInfo = "Username: " + Social.localUser.userName +
						"\nUser ID: " + Social.localUser.id +
						"\nIsUnderage: " + Social.localUser.underage;
				Debug.Log(userInfo);
			}
			else
			{
				m_isSocialConnect = false;
				Debug.Log("Authentication failed");	
			}
		});
	}

	/// <summary>
	/// a_board is the leaderboard ID. The result is only logged and there is no retry.
	/// </summary>
	public void ReportScore(int  a_score,  string a_board)
	{
		Social.ReportScore(a_score, a_board, (bool success) => {
			// handle success or failure
			Debug.Log( success ? "Reported "+ a_board.ToString() + " "+  a_score.ToString()   + "successfully" : "Failed to report "+ a_board.ToString() + " "+  a_score.ToString() );
		});
		
	}

	//리포트 어치브먼트
	public void ReportProgress(string a_achievementID, double a_progress)
	{
		Social.ReportProgress(a_achievementID, a_progress, (result) => {
		if (result)
		{
				Debug.Log("Successfully reported achievement progress :"+a_achievementID.ToString() +" "+a_progress.ToString());
		}
		else
		{
				Debug.Log("Failed to report achievement :"+a_achievementID.ToString() +" "+a_progress.ToString());
		}
		});
	}

	public void Reset()
	{
		// Despite its name, this only loads and logs the current achievements; it changes nothing.
		Social.LoadAchievements(achievements => {
		if (achievements.Length > 0)
		{
			Debug.Log("Got " + achievements.Length + " achievement instances");
				string myAchievements = "My achievements:\n";
			foreach (IAchievement achievement in achievements)
			{
					myAchievements += "\t" +
						achievement.id + " " +
						achievement.percentCompleted + " " +
						achievement.completed + " " +
						achievement.lastReportedDate + "\n"; 
			}
			Debug.Log(myAchievements);
		}
		else
			{
				Debug.Log("No achievements returned");
			}
		});

	}
}
