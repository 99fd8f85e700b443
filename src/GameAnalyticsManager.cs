using UnityEngine;

/// <summary>
/// Sends the game's events through GoogleUIAnalytics and keeps the first-time flags.
/// </summary>
public class GameAnalyticsManager {

	public static void SendCustomEvent (string eventName) {
		GoogleUIAnalytics.instance.LogEvent (eventName);
	}

	public static bool isUserPlayingFirstTime () {
		return ControllerScript.totalNumberOfMatchesPlayed () == 0;
	}

	public static bool isUserCompleteingMatchFirstTime () {
		return PlayerPrefs.GetInt ("firstMatchCompleted") == 0;
	}

	public static void userCompleteingMatchFirstTime () {
		PlayerPrefs.SetInt ("firstMatchCompleted", 1);
	}
}
