/*
 * Draws the knockout bracket. It loads the saved knockout progress and draws random opponents on a
 * fresh run. It shows the current match title, gives each flag its team's sprite, removes the
 * first child of every flag up to the current match and bounces an arrow over the current flag.
 * Next stores the current opponent as team2 and opens stadium selection; back returns to the
 * selection menu.
 */
using UnityEngine;

public class KnockoutLevelsMenuManager : MainMenuListener
{
	public GameObject arrowPointingCurrentMatch;
	public UILabel matchTitleLabel;
	public UISprite[] arrayOfFlags;

	public GameObject menuItemsWidget;

	void Awake ()
	{
	}

	void Start () 
	{
		GameConstants.LoadKnockoutStaticVariablesValue();
		// Match 0 with no teams means a new run; a resumed run keeps the opponents it has saved.
		if (GameConstants.knockoutMatchNumber == 0 && GameConstants.knockoutPlayingTeams.Count <= 0)
		{
			Debug.Log ("first match : match number " + GameConstants.knockoutMatchNumber + "  playing teams " +GameConstants.knockoutPlayingTeams.Count);
			GameModeManager.KnockoutRandomTeamSelection();
		}
		matchTitleLabel.text = GameModeManager.KnockoutMatchTitle(GameConstants.knockoutMatchNumber);
		iTween.ScaleFrom (matchTitleLabel.gameObject, iTween.Hash ("x", 2, "y", 2, "isLocal", true, "Time", 0.7f, "EaseType", "easeOutBounce"));
		// Both arrayOfFlags and knockoutPlayingTeams need at least knockoutTotalMatches entries.
		for (int i = 0; i < GameConstants.knockoutTotalMatches; i++) 
		{
			arrayOfFlags [i].spriteName = GameConstants.knockoutPlayingTeams [i].ToString ();
			// With knockoutMatchNumber 2, flags 0, 1 and 2 lose their first child, while later
			// flags keep it.
			if (i <= GameConstants.knockoutMatchNumber)
			{
				Destroy(arrayOfFlags [i].gameObject.transform.GetChild (0).gameObject);
			}
		}
		// Only x is taken from the flag, so the arrow stays at its own height and depth.
		arrowPointingCurrentMatch.transform.position = new Vector3 (arrayOfFlags [GameConstants.knockoutMatchNumber].gameObject.transform.position.x, arrowPointingCurrentMatch.transform.position.y, arrowPointingCurrentMatch.transform.position.z);
		// Loops the arrow from local y 117 back to its place, which gives the repeated bounce.
		iTween.MoveFrom (arrowPointingCurrentMatch.gameObject, iTween.Hash ("y", 117, "loopType", "loop", "isLocal", true, "Time", 0.6f));
		MenuManager.setVisibleAnimated(menuItemsWidget);
	}

	public void nextButtonClicked()
	{
		// The opponent for the coming match is read by index from the saved team list.
		ControllerScript.team2 = GameConstants.knockoutPlayingTeams [GameConstants.knockoutMatchNumber].ToString ();
		MenuManager.state = MenuManager.MenuState.STADIUM_SELECTION_MENU;
		Instantiate (Resources.Load("Menus/StadiumSelectMenu"));
		Destroy (transform.root.gameObject);
	}

	public void backButtonClicked ()
	{
		MenuManager.state = MenuManager.MenuState.SELECTION_MENU;
		Instantiate (Resources.Load("Menus/SelectionMenu"));
		Destroy (transform.root.gameObject);
	}
}
