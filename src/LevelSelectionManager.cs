using UnityEngine;

/// <summary>
/// The map (continent) picked on the map screen and the opponent picked on the country screen.
/// </summary>
public class LevelSelectionManager {

	public static LevelSelectionManager instance = new LevelSelectionManager ();

	public int selectedMapNumber;

	// Teams of continents 1 to 6, in the order of ControllerScript's team list.
	static readonly int[] teamsInContinent = { 4, 2, 2, 2, 1, 1 };

	// The opponent is ControllerScript.team2, which the match and the result screens read.
	public string selectedOponentCountry {
		get { return ControllerScript.team2; }
		set { ControllerScript.team2 = value; }
	}

	public string[] teamsForContinent (int continent) {
		int first = 0;
		for (int i = 1; i < continent; i++)
			first += teamsInContinent[i - 1];
		string[] teams = new string[teamsInContinent[continent - 1]];
		System.Array.Copy (ControllerScript.getArrayOfTeams (), first, teams, 0, teams.Length);
		return teams;
	}
}
