/*
 * Holds the current match's opponent and result in static fields. Each setting and count is read
 * or written as a PlayerPrefs int, and a default applies when the key is unset. Toggling sound
 * also starts or stops the menu music when a MenuMusicController instance exists.
 */
using UnityEngine;

/// <summary>
/// The current match's teams and result, the team list, and the settings and match counts kept in
/// PlayerPrefs.
/// </summary>
public class ControllerScript {

	/// <summary>
	/// LevelSelectionManager.selectedOponentCountry reads and writes this field.
	/// </summary>
	public static string team2 = string.Empty;
	public static string winningTeam = string.Empty;
	public static bool matchDraw = false;

	// Flag sprite names, grouped by continent as LevelSelectionManager splits them.
	static readonly string[] teams = {
		"Germany", "Spain", "Italy", "France",
		"Brazil", "Argentina",
		"USA", "Mexico",
		"Nigeria", "Ghana",
		"Japan",
		"Australia"
	};

	// A copy, since callers shuffle it.
	public static string[] getArrayOfTeams () {
		return (string[])teams.Clone ();
	}

	public static bool isSoundOn () {
		// Sound and Facebook sharing default to on (1) when never saved. The rated flag and
		// stadium unlocks default to 0.
		return PlayerPrefs.GetInt ("sound", 1) == 1;
	}

	public static void toggleSoundOnOff (bool on) {
		PlayerPrefs.SetInt ("sound", on ? 1 : 0);
		// The saved setting changes either way; the music is touched only when an instance exists.
		if (MenuMusicController.instance) {
			if (on)
				MenuMusicController.instance.play ();
			else
				MenuMusicController.instance.stop ();
		}
	}

	public static bool isFacebookSharingEnabled () {
		return PlayerPrefs.GetInt ("facebookSharing", 1) == 1;
	}

	/// <summary>
	/// The int is stored as given, so isFacebookSharingEnabled reads true only for 1.
	/// </summary>
	public static void toggleFacebookSharingOnOff (int on) {
		PlayerPrefs.SetInt ("facebookSharing", on);
	}

	public static bool hasUserRatedApp () {
		return PlayerPrefs.GetInt ("rated") == 1;
	}

	public static void userHasRatedApp () {
		PlayerPrefs.SetInt ("rated", 1);
	}

	public static int getGamePlayTimeFactor () {
		return PlayerPrefs.GetInt ("gameTimeFactor", 1);
	}

	public static void setGamePlayTimeFactor (int factor) {
		PlayerPrefs.SetInt ("gameTimeFactor", factor);
	}

	public static int getCurrentSelectedStadium () {
		return PlayerPrefs.GetInt ("selectedStadium", 1);
	}

	public static void setCurrentSelectedStadium (int stadium) {
		PlayerPrefs.SetInt ("selectedStadium", stadium);
	}

	public static bool isStadiumUnlock (string stadium) {
		// The stadium name itself is the key, so it must not equal another key such as "sound" or
		// "coins".
		return PlayerPrefs.GetInt (stadium) == 1;
	}

	public static void unlockStadium (string stadium) {
		PlayerPrefs.SetInt (stadium, 1);
	}

	public static int totalNumberOfMatchesPlayed () {
		return PlayerPrefs.GetInt ("matchesPlayed");
	}

	public static int totalNumberOfMatchesWon () {
		return PlayerPrefs.GetInt ("matchesWon");
	}

	public static void LoadGamePlayScene () {
		Application.LoadLevel ("Football_Match");
	}
}
