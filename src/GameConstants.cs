/*
 * Holds fixed prices, rewards, points and texts as public static fields. It also mirrors the
 * selected team, knockout progress and tournament progress between static fields and PlayerPrefs.
 * Progress lives in the static fields while screens use it. The Load methods replace those fields
 * from PlayerPrefs and the Save methods write them back, so a change is lost on restart unless a
 * Save follows it. Coins and mode unlocks are not cached and go straight to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The saved team, coins and mode unlocks, the knockout and tournament progress (all kept in
/// PlayerPrefs), and the prices, rewards, points and texts the screens read.
/// </summary>
public class GameConstants {

	/// <summary>
	/// This stays empty until loadMySelectedTeam runs, and a team that was never saved also loads
	/// as empty. GameModeManager's knockout draw skips whatever team this holds.
	/// </summary>
	public static string mySelectedTeam = string.Empty;

	public static int coinsToUnlockKnockOut = 200;
	public static int coinsToUnlockTournament = 500;
	public static int coinsToUnlockStadium2 = 300;
	public static int coinsToUnlockStadium3 = 500;
	public static int coinsToRestartKnockoutMatch = 50;

	public static int CoinsEarnQuickMatchWin = 100;
	public static int coinsEarnKnockoutWin = 150;
	public static int coinsEarnKnockoutLose = 20;
	public static int coinsEarntournamentMatchWin = 100;
	public static int coinsEarntournamentMatchDraw = 50;
	public static int coinsEarntournamentMatchLose = 20;

	/// <summary>
	/// For example, 3 wins and 1 draw make 3×2 + 1×1 = 7 points.
	/// </summary>
	public static int tournamentMatchWinPoints = 2;
	public static int tournamentMatchDrawPoints = 1;
	public static int tournamentMatchLosePoints = 0;

	/// <summary>
	/// AchievementManager.getPlayerLevel divides the saved wins by this value.
	/// </summary>
	public static int matchesNeedToUpgradeLevel = 5;
	public static bool isHalfTimeAnimationRunning = false;
	public static int signupGooglePlayServices = 1;

	public static string leaderBoardKey = "leaderboard_top_scorers";
	public static string INAPPKEY_REMOVEADS = "remove_ads";
	public static string INAPPKEY_RED_BRICKS_STADIUM = "red_bricks_stadium";
	public static string INAPPKEY_GREENY_ROADS_STADIUM = "greeny_roads_stadium";

	public static string ratepopubTitle = "Rate us";
	public static string ratepopubMessage = "If you enjoy the game, please take a moment to rate it.";
	public static string ratepopubOkButtonText = "Rate now";
	public static string ratepopubLaterButtonText = "Later";
	public static string ratepopubMoreGamesButtonText = "More games";
	public static string ratepopubUrl = "https://play.google.com/store/apps/details?id=com.welvitro.real.street.football.soccer";
	public static string facebookPageUrl = "https://www.facebook.com/";

	public static string comeBackTitle = "Street football";
	public static string[] comeBackMessages = { "Your team is waiting for you on the street!" };
	public static int comeBackMessageAfterSeconds = 86400;

	public static int knockoutMatchNumber = 0;
	public static ArrayList knockoutPlayingTeams = new ArrayList();
	/// <summary>
	/// GameModeManager draws this many opponents. Its four round titles are indexed by rounds 0 to
	/// 3.
	/// </summary>
	public static int knockoutTotalMatches = 4;

	// Ten teams: the host and nine opponents, one match against each.
	public static int tournamentMatchNumber = 0;
	public static ArrayList tournamentPlayingTeams = new ArrayList();
	public static string tournamentOppenentTeam = string.Empty;
	public static int TOURNAMENT_MATCHES = 9;

	public static void loadMySelectedTeam () {
		mySelectedTeam = PlayerPrefs.GetString ("mySelectedTeam", string.Empty);
	}

	public static void saveMySelectedTeam () {
		PlayerPrefs.SetString ("mySelectedTeam", mySelectedTeam);
	}

	public static int getCoins () {
		return PlayerPrefs.GetInt ("coins");
	}

	/// <summary>
	/// This sets the total rather than adding, so callers pass the current coins plus or minus the
	/// change.
	/// </summary>
	public static void updateCoins (int coins) {
		PlayerPrefs.SetInt ("coins", coins);
	}

	public static bool isKnockoutUnlocked () {
		return PlayerPrefs.GetInt ("knockoutUnlocked") == 1;
	}

	public static void unlockKnockout () {
		PlayerPrefs.SetInt ("knockoutUnlocked", 1);
	}

	public static bool isTournamentUnlock () {
		return PlayerPrefs.GetInt ("tournamentUnlocked") == 1;
	}

	public static void unLockTournament () {
		PlayerPrefs.SetInt ("tournamentUnlocked", 1);
	}

	public static void LoadKnockoutStaticVariablesValue () {
		knockoutMatchNumber = PlayerPrefs.GetInt ("knockoutMatchNumber");
		string teams = PlayerPrefs.GetString ("knockoutPlayingTeams");
		// An empty saved string must give an empty list, because "".Split(',') would give one team
		// with an empty name.
		knockoutPlayingTeams = teams == string.Empty ? new ArrayList () : new ArrayList (teams.Split (','));
	}

	public static void SaveKnockoutStaticVariablesValue () {
		PlayerPrefs.SetInt ("knockoutMatchNumber", knockoutMatchNumber);
		// Names are joined with commas, so a team name must not contain one or it loads back as
		// two teams.
		PlayerPrefs.SetString ("knockoutPlayingTeams", string.Join (",", knockoutPlayingTeams.ToArray ()));
	}

	public static void KnockoutQuitAndResetStaticVariables () {
		knockoutMatchNumber = 0;
		knockoutPlayingTeams = new ArrayList ();
		// Saving right away makes the cleared progress also replace the saved progress.
		SaveKnockoutStaticVariablesValue ();
	}

	// Each team is saved as its eight fields, comma separated, and the teams are ';' separated.
	public static void LoadtournamentStaticVariablesValue () {
		tournamentMatchNumber = PlayerPrefs.GetInt ("tournamentMatchNumber");
		tournamentOppenentTeam = PlayerPrefs.GetString ("tournamentOppenentTeam");
		tournamentPlayingTeams = new ArrayList ();
		string teams = PlayerPrefs.GetString ("tournamentPlayingTeams");
		// With no saved table the list stays empty, while the match number and opponent have
		// already been read.
		if (teams == string.Empty)
			return;
		foreach (string saved in teams.Split (';')) {
			string[] f = saved.Split (',');
			// Fields are read in the order the Save method writes them. For example,
			// "Spain,4,2,False,2,0,0,True" loads Spain with 4 points, match number 2, not playing,
			// 2 wins, no losses or draws, and already played with the host. A malformed entry
			// makes Parse throw.
			tournamentPlayingTeams.Add (new tournamentTeam (f[0], int.Parse (f[1]), int.Parse (f[2]), bool.Parse (f[3]), int.Parse (f[4]), int.Parse (f[5]), int.Parse (f[6]), bool.Parse (f[7])));
		}
	}

	public static void SavetournamentStaticVariablesValue () {
		string[] teams = new string[tournamentPlayingTeams.Count];
		for (int i = 0; i < teams.Length; i++) {
			// The cast throws if anything other than a tournamentTeam was put in the list.
			tournamentTeam t = (tournamentTeam)tournamentPlayingTeams[i];
			// string.Join writes the bools as True or False, which bool.Parse reads back.
			teams[i] = string.Join (",", t.name, t.pointss, t.matchNumber, t.playing, t.win, t.lose, t.draw, t.alreadyPlayedWithHost);
		}
		PlayerPrefs.SetInt ("tournamentMatchNumber", tournamentMatchNumber);
		PlayerPrefs.SetString ("tournamentOppenentTeam", tournamentOppenentTeam);
		// An empty table saves as "", which the Load method treats as no teams.
		PlayerPrefs.SetString ("tournamentPlayingTeams", string.Join (";", teams));
	}

	/// <summary>
	/// This clears and saves at once, so the stored tournament is dropped along with the one in
	/// memory.
	/// </summary>
	public static void tournamentQuitAndResetStaticVariables () {
		tournamentMatchNumber = 0;
		tournamentPlayingTeams = new ArrayList ();
		tournamentOppenentTeam = string.Empty;
		SavetournamentStaticVariablesValue ();
	}
}
