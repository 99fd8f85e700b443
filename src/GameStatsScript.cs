using UnityEngine;

/// <summary>
/// The match counts that the summary shows; the match fills them.
/// </summary>
public class GameStatsScript {

	public static int ownTeamPasses;
	public static int otherTeamPasses;
	public static int ownTeamGoals;
	public static int otherTeamGoals;
	public static int ownTeamAttacks;
	public static int otherTeamAttacks;
}
