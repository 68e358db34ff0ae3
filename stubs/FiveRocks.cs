// Stand-in for the FiveRocks analytics SDK: every call is logged.
using UnityEngine;

namespace FiveRocksUnity
{
	public static class FiveRocks
	{
		public static void SetUserLevel(int level)
		{
			Debug.Log("FiveRocks.SetUserLevel(" + level + ")");
		}

		public static void TrackEvent(string category, string name, string parameter1, string parameter2, string valueName, long value)
		{
			Debug.Log("FiveRocks.TrackEvent(" + string.Join(", ", category, name, parameter1, parameter2, valueName, value) + ")");
		}

		public static void TrackEvent(string category, string name, string parameter1, string parameter2, long value)
		{
			Debug.Log("FiveRocks.TrackEvent(" + string.Join(", ", category, name, parameter1, parameter2, value) + ")");
		}

		public static void SetUserCohortVariable(int index, string value)
		{
			Debug.Log("FiveRocks.SetUserCohortVariable(" + index + ", " + value + ")");
		}
	}
}
