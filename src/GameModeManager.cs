using UnityEngine;
using System.Collections;

/// <summary>
/// The mode being played, the knockout draw and the round titles.
/// </summary>
public class GameModeManager {

	public enum GameMode { QUICK_MATCH, KNOCKOUT, TOURNAMENT, TRAINING }

	public static GameMode mode = GameMode.QUICK_MATCH;

	static readonly string[] knockoutTitles = { "ROUND OF 16", "QUARTER FINAL", "SEMI FINAL", "FINAL" };

	// Draws knockoutTotalMatches distinct opponents, never the player's team.
	public static void KnockoutRandomTeamSelection () {
		string[] teams = ControllerScript.getArrayOfTeams ();
		GameConstants.knockoutPlayingTeams = new ArrayList ();
		while (GameConstants.knockoutPlayingTeams.Count < GameConstants.knockoutTotalMatches) {
			string team = teams[Random.Range (0, teams.Length)];
			if (team != GameConstants.mySelectedTeam && !GameConstants.knockoutPlayingTeams.Contains (team))
				GameConstants.knockoutPlayingTeams.Add (team);
		}
	}

	public static string KnockoutMatchTitle (int round) {
		return knockoutTitles[round];
	}
}
