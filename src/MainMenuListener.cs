/*
 * Runs the main menu. Start loads the saved team, restores normal time flow, bounces the more
 * games button, shows the Google+ button and hides the store and leaderboard buttons. Most
 * handlers send an analytics event first. Navigation handlers instantiate the next menu prefab,
 * set MenuManager.state and previousState, and destroy this menu's root. The Escape key opens a
 * native dialog. KnockoutLevelsMenuManager derives from this class.
 */
using UnityEngine;

public class MainMenuListener : MonoBehaviour {

	public GameObject moreGamesButton;
	public GameObject storeButton;
	public GameObject leaderboardButton;

	void Start () 
	{
		// Loaded at start so PlayButtonClicked can check the team before choosing the next menu.
		GameConstants.loadMySelectedTeam();
		Time.timeScale = 1.0f;
		iTween.ScaleFrom (moreGamesButton, iTween.Hash ("x", 2, "y", 2, "z", 2, "Time", 1, "EaseType", "easeOutBounce"));
		AndroidNative.ShowGooglePlusButton ();
		storeButton.SetActive (false);
		leaderboardButton.SetActive (false);
	}

	void Update()
	{
		// On Android the back key reports as Escape, so back opens the dialog instead of leaving
		// the app.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			RateUsDialog ();   
 		}
	}

	public void RateUsButtonClicked () 
	{
		ControllerScript.userHasRatedApp ();
		Application.OpenURL (GameConstants.ratepopubUrl);
	}

	public void StoreButtonClicked ()
	{
		Instantiate (Resources.Load("Menus/StoreMenu"));
		MenuManager.previousState = MenuManager.MenuState.MAIN_MENU;
		MenuManager.state = MenuManager.MenuState.STORE_MENU;
		Destroy (transform.root.gameObject);
	}

	public void PlayButtonClicked () 
	{
		AndroidNative.HidGooglePlusButton ();
		GameAnalyticsManager.SendCustomEvent("mainmenu:play");
		AndroidNative.HidGooglePlusButton ();
		// An empty team name sends the player to team selection first; either path records the
		// main menu as the previous state.
		if (GameConstants.mySelectedTeam != string.Empty) 
		{
			MenuManager.state = MenuManager.MenuState.SELECTION_MENU;
			Instantiate (Resources.Load ("Menus/SelectionMenu"));
		} 
		else
		{
			MenuManager.state = MenuManager.MenuState.TEAM_SELECTION_MENU;
			Instantiate (Resources.Load("Menus/TeamSelectMenu"));
		} 
		MenuManager.previousState = MenuManager.MenuState.MAIN_MENU;
		Destroy (transform.root.gameObject);
	}

	public void SettingsButtonClicked () 
	{
		GameAnalyticsManager.SendCustomEvent("mainmenu:settings");
		Instantiate (Resources.Load("SubMenus/SettingsMenu"));
	}

	public void MoreGamesButtonClicked () 
	{
		GameAnalyticsManager.SendCustomEvent("mainmenu:moregames");
		GameObject uiTag = GameObject.FindGameObjectWithTag("UI");
		if(uiTag != null){
			AdConstants.currentState = AdConstants.States.OnMoreGames;
			uiTag.GetComponent<AdManager>().ChangeState();
		}
	}
	
	public void FacebookButtonClicked () 
	{
		GameAnalyticsManager.SendCustomEvent("mainmenu:facebookbutton");
		GoogleDataSave.OpenFacebookPage ();
	}

	public void LeaderboardButtonClicked ()
	{
		GameAnalyticsManager.SendCustomEvent("mainmenu:leaderboardButton");
		AndroidNative.HidGooglePlusButton ();
		// Without a connection, Play Services are set up with a "leaderboard" argument instead of
		// showing the board now.
		if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED) 
		{
			GameObject.FindGameObjectWithTag("GooglePlayServices").GetComponent<GooglePlayServicesManager>().intializeGooglePlayServices("leaderboard");
		} 
		else 
		{
			GooglePlayManager.instance.showLeaderBoard (GameConstants.leaderBoardKey); 
		}
	}

	void OnClick()
	{
	}

	public void RateUsDialog()
	{
		GameAnalyticsManager.SendCustomEvent("mainmenu:rateusdialog");
		// Opens a native dialog titled "More Games".
		AndroidDialog.Create ("More Games", "Check our more games." );
	}
	
	public void openBeachScoccer()
	{
		Application.OpenURL (AdConstants.moreGamesFeatureLink);
	}

	public void openPlayersAchievementMenu()
	{
		AndroidNative.HidGooglePlusButton ();
		GameAnalyticsManager.SendCustomEvent("mainmenu:achievementmenu");
		MenuManager.state = MenuManager.MenuState.ACHIEVEMENT_MENU;
		MenuManager.previousState = MenuManager.MenuState.MAIN_MENU;
		// State and previousState are set here, so the achievements menu's back button returns to
		// the main menu.
		Instantiate (Resources.Load("Menus/PlayerAchievementsMenu"));
		Destroy (transform.root.gameObject);
	}

	public void openStadiumSelectionMenu()
	{
		AndroidNative.HidGooglePlusButton ();
		GameAnalyticsManager.SendCustomEvent("mainmenu:stadiummenu");
		MenuManager.state = MenuManager.MenuState.STADIUM_SELECTION_MENU;
		MenuManager.previousState = MenuManager.MenuState.MAIN_MENU;
		Instantiate (Resources.Load("Menus/StadiumSelectMenu"));
		Destroy (transform.root.gameObject);
	}
}
