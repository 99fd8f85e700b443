using UnityEngine;

/// <summary>
/// The menu state that the screens set and read. In the main-menu scene it opens the menu for the
/// state set before the scene was loaded and plays the menu music.
/// </summary>
public class MenuManager : MonoBehaviour {

	public enum MenuState {
		MAIN_MENU, TEAM_SELECTION_MENU, SELECTION_MENU, STADIUM_SELECTION_MENU, VERSUS_MENU,
		ACHIEVEMENT_MENU, KNOCKOUT_MENU, TOURNAMENT_MENU, STORE_MENU, SETTING_MENU, HUD_MENU
	}

	public static MenuState state = MenuState.MAIN_MENU;
	public static MenuState previousState = MenuState.MAIN_MENU;

	void Start () {
		if (state == MenuState.KNOCKOUT_MENU)
			Instantiate (Resources.Load ("Menus/KnockoutLevelsMenu"));
		else if (state == MenuState.TOURNAMENT_MENU)
			Instantiate (Resources.Load ("Menus/TournamentLevelsMenu"));
		else
			Instantiate (Resources.Load ("Menus/MainMenu"));
		MenuMusicController.instance.play ();
	}

	/// <summary>
	/// Shows the widget and scales it in from nothing.
	/// </summary>
	public static void setVisibleAnimated (GameObject widget) {
		widget.SetActive (true);
		iTween.ScaleFrom (widget, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", 0.5f, "EaseType", "easeOutBounce"));
	}
}
