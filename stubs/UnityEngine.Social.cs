// Stand-in for UnityEngine (Unity 4): Social and UnityEngine.SocialPlatforms, a local user with scores and achievements in memory.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
		bool underage { get; }
	}

	public interface IAchievement
	{
		string id { get; }
		double percentCompleted { get; }
		bool completed { get; }
		DateTime lastReportedDate { get; }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		sealed class LocalUser : ILocalUser
		{
			public string userName => "Player";
			public string id => "local";
			public bool underage => false;

			/// <summary>
			/// Always succeeds at once; Unity's real platforms authenticate asynchronously and can
			/// fail.
			/// </summary>
			public void Authenticate(Action<bool> callback) => callback(true);
		}

		sealed class Achievement : IAchievement
		{
			public string id { get; set; }
			public double percentCompleted { get; set; }
			public bool completed => percentCompleted >= 100;
			public DateTime lastReportedDate { get; set; }
		}

		static LocalUser user = new LocalUser();
		static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		static readonly Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>();

		public static ILocalUser localUser => user;

		// Keeps the best score per board.
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!scores.TryGetValue(board, out var best) || score > best) scores[board] = score;
			callback(true);
		}

		// Keeps the highest progress per achievement, dated now.
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (!achievements.TryGetValue(achievementID, out var a)) achievements[achievementID] = a = new Achievement { id = achievementID };
			a.percentCompleted = Math.Max(a.percentCompleted, progress);
			a.lastReportedDate = DateTime.Now;
			callback(true);
		}

		public static void LoadAchievements(Action<IAchievement[]> callback) => callback(new List<IAchievement>(achievements.Values).ToArray());

		internal static void Reset()
		{
			user = new LocalUser();
			scores.Clear();
			achievements.Clear();
		}
	}
}
