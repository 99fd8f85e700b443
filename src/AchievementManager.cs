/*
 * Keeps each achievement as a PlayerPrefs int under "achievement_" plus the enum name, where 1
 * means unlocked. It also derives the player's level from the saved win count.
 */
using UnityEngine;

/// <summary>
/// The ten achievements, kept in PlayerPrefs, and the player's level.
/// </summary>
public class AchievementManager {

	public enum AchievementNames {
		UNLOCKKNOCKOUT, UNLOCKTOURNAMENT, DRAWAMATCH, MAKE7GOALS, MAKE10GOALS,
		WIN10MATCHES, WIN5CONTINOUSMATHCES, WINKNOCKOUT, WINTOURNAMENT, EARN1000COINS
	}

	public static bool IsAchievementUnlock (AchievementNames achievement) {
		// A key that was never set reads as 0, so every achievement starts locked.
		return PlayerPrefs.GetInt ("achievement_" + achievement) == 1;
	}

	public static void UnlockAchievement (AchievementNames achievement) {
		PlayerPrefs.SetInt ("achievement_" + achievement, 1);
	}

	public static int getTotalNumberOfAchievementsUnlocked () {
		int unlocked = 0;
		foreach (AchievementNames achievement in System.Enum.GetValues (typeof(AchievementNames)))
			if (IsAchievementUnlock (achievement))
				unlocked++;
		return unlocked;
	}

	public static int getPlayerLevel () {
		// The level rises by one for every matchesNeedToUpgradeLevel wins. With 5, 0 to 4 wins
		// give level 1 and 12 wins give level 3.
		return 1 + ControllerScript.totalNumberOfMatchesWon () / GameConstants.matchesNeedToUpgradeLevel;
	}
}
