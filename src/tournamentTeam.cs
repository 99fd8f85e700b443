/*
 * A mutable record of one team's tournament row with no logic of its own. GameConstants saves its
 * eight fields to PlayerPrefs and rebuilds it through this constructor in the same order.
 */
using UnityEngine;

/// <summary>
/// One team's line in the tournament table.
/// </summary>
public class tournamentTeam {

	public string name;
	public int pointss;
	public int matchNumber;
	public bool playing;
	public int win;
	public int lose;
	public int draw;
	public bool alreadyPlayedWithHost;

	public tournamentTeam (string name, int pointss, int matchNumber, bool playing, int win, int lose, int draw, bool alreadyPlayedWithHost) {
		this.name = name;
		this.pointss = pointss;
		this.matchNumber = matchNumber;
		this.playing = playing;
		this.win = win;
		this.lose = lose;
		this.draw = draw;
		this.alreadyPlayedWithHost = alreadyPlayedWithHost;
	}
}
