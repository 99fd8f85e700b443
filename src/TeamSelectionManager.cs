using UnityEngine;

/// <summary>
/// Lets the team menu's arrows move its team 1, through the same code as the arrow handlers.
/// </summary>
public class TeamSelectionManager : MonoBehaviour {

	public static TeamSelectionManager instance;

	public TeamSelectionMenuListener teamSelectionMenu;

	void Awake () {
		instance = this;
	}

	public void selectNextTeam (int team) {
		teamSelectionMenu.downArrowClicked ();
	}

	public void selectPreviousTeam (int team) {
		teamSelectionMenu.upArrowClicked ();
	}
}
