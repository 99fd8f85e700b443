/*
 * Mode selection menu. Each open method sets GameModeManager.mode and the MenuManager state,
 * instantiates the next menu from Resources, then destroys this menu's whole root. Knockout and
 * tournament are locked until bought with coins. When the player can afford one, the menu
 * subscribes to the static AlertDialogManager confirm event, records which mode is pending and
 * shows a confirm dialog. Otherwise it shows a coins alert with the cost. On confirm, coins are
 * deducted, a one-time achievement is granted, analytics is sent and the mode is unlocked and
 * opened.
 */
using UnityEngine;

public class SelectionMenuListener : MainMenuListener
{

	public GameObject lockIconKnockoutGameObject;
	public GameObject lockIconTournamentGameObject;
		public static string centerObject= null;

	/// <summary>
	/// Chooses which mode AlertDialogConfirmButtonClicked unlocks; it is set just before each
	/// confirm dialog is shown.
	/// </summary>
	private bool isTournmaentGoingToUnlock = false;

	public GameObject menuItemsWidget;
	
	void Awake ()
	{
		MenuManager.setVisibleAnimated (this.menuItemsWidget);
	}

	// Use this for initialization
	void Start ()
	{
		// Lock icons are removed only for modes already unlocked, so locked modes keep their icon.
		if (GameConstants.isTournamentUnlock())
			Destroy (this.lockIconTournamentGameObject);

		if(GameConstants.isKnockoutUnlocked())
			Destroy(this.lockIconKnockoutGameObject);
	}

	public void OpenQucikGame ()
	{
		GameModeManager.mode = GameModeManager.GameMode.QUICK_MATCH;
		
		MenuManager.previousState = MenuManager.MenuState.SELECTION_MENU;
		MenuManager.state = MenuManager.MenuState.STADIUM_SELECTION_MENU;	
			Instantiate (Resources.Load ("Menus/StadiumSelectMenu"));
		// Destroying the root also destroys this component, so OnDestroy runs and drops the
		// confirm event subscription.
		Object.Destroy (this.transform.root.gameObject);
	}

	public void OpenKnockout ()
	{
		if (GameConstants.isKnockoutUnlocked ()) {
			this.startKnockout();
		}
		else if (GameConstants.coinsToUnlockKnockOut <= GameConstants.getCoins()){
			isTournmaentGoingToUnlock = false;
			
			// The dialog drops every listener when it closes, so the handler is attached again
			// each time the dialog opens.
			AlertDialogManager.AlertDialogConfirmButtonClicked += new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
			
			// The dialog reads these static fields, so they are set before the prefab is
			// instantiated.
			AlertDialogManager.descriptionText = "Unlock KNOCKOUT MODE for " + GameConstants.coinsToUnlockKnockOut + " coins";
			AlertDialogManager.enableCloseButton = true;
			
			Instantiate (Resources.Load ("SubMenus/AlertDialog"));
		} else {
			
			// The coins alert reads the cost and name from static fields, so they are set before
			// instantiating it.
			CoinsAlertMenuListener.itemCost = GameConstants.coinsToUnlockKnockOut;
			CoinsAlertMenuListener.itemName = "KnockOut Mode";
			Instantiate (Resources.Load ("SubMenus/CoinsAlertDialog"));
		}
	}

	private void startKnockout ()
	{
		GameModeManager.mode = GameModeManager.GameMode.KNOCKOUT;
		MenuManager.state = MenuManager.MenuState.KNOCKOUT_MENU;	
		Instantiate (Resources.Load ("Menus/KnockoutLevelsMenu"));
		Object.Destroy (this.transform.root.gameObject);
	}
	  
	private void startTournament ()
	{	
		GameModeManager.mode = GameModeManager.GameMode.TOURNAMENT;
		MenuManager.state = MenuManager.MenuState.TOURNAMENT_MENU;	
		Instantiate (Resources.Load ("Menus/TournamentLevelsMenu"));
		Object.Destroy (this.transform.root.gameObject);
	}

	public void Opentournament ()
	{
		if (GameConstants.isTournamentUnlock ()) {
			this.startTournament();
		}
		else if (GameConstants.coinsToUnlockTournament <= GameConstants.getCoins()){
			isTournmaentGoingToUnlock = true;
			
			AlertDialogManager.AlertDialogConfirmButtonClicked += new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
			
			AlertDialogManager.descriptionText = "Unlock TOURNAMENT MODE for " + GameConstants.coinsToUnlockTournament + " coins";
			AlertDialogManager.enableCloseButton = true;
			
			Instantiate (Resources.Load ("SubMenus/AlertDialog"));
		} else {
			
			CoinsAlertMenuListener.itemCost = GameConstants.coinsToUnlockTournament;
			CoinsAlertMenuListener.itemName = "Tournament Mode";
			Instantiate (Resources.Load ("SubMenus/CoinsAlertDialog"));
		}
	}

	public void OpenTraningMatch ()
	{
		GameModeManager.mode = GameModeManager.GameMode.TRAINING;
		// Training leaves the MenuManager state untouched; the loading overlay covers the
		// asynchronous scene load, which replaces this menu.
		Instantiate (Resources.Load ("SubMenus/LoadingMenu"));
		Application.LoadLevelAsync ("Football_Match");
	}

	
	public void OpenRemoveAdsDialog ()
	{
	}


	public void OpenRateUsDialog ()
	{
        Debug.Log(" open rate us dialog. ");
        // Delegates to RateUsButtonClicked inherited from MainMenuListener.
        RateUsButtonClicked();
	}

	public void BackButtonClicked ()
	{
		GameObject uiTag = GameObject.FindGameObjectWithTag ("UI");
		// The ad state changes only when an object tagged "UI" exists; navigation back to the main
		// menu happens either way.
		if (uiTag != null) {
			AdConstants.currentState = AdConstants.States.OnMainMenu;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();

			}
	
		MenuManager.previousState = MenuManager.MenuState.SELECTION_MENU;
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;	

		Instantiate (Resources.Load ("Menus/MainMenu"));
		Object.Destroy (this.transform.root.gameObject);
	}

	public void openStoreMenu(){
		Instantiate (Resources.Load ("Menus/StoreMenu"));
		MenuManager.previousState = MenuManager.MenuState.SELECTION_MENU;
		MenuManager.state = MenuManager.MenuState.STORE_MENU;
		Object.Destroy (this.transform.root.gameObject);
	}

	private void AlertDialogConfirmButtonClicked ()
	{
	    if (isTournmaentGoingToUnlock) {
            Debug.Log("isTournmaentGoingToUnlock");
	    	// Affordability was checked when the dialog opened; for example, 800 coins minus a
	    	// cost of 500 stores 300.
	    	GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.coinsToUnlockTournament);
	    	
			// The achievement dialog appears only the first time; it is instantiated before the
			// achievement is marked unlocked.
			if(!AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.UNLOCKTOURNAMENT)){
				Instantiate (Resources.Load ("SubMenus/AchievementDialog"));
				AchievementManager.UnlockAchievement(AchievementManager.AchievementNames.UNLOCKTOURNAMENT);
			}

	    	GameAnalyticsManager.SendCustomEvent ("Unlock:tournament");
	    	// The unlock is saved before startTournament destroys this menu.
	    	GameConstants.unLockTournament ();
	    	this.startTournament ();
	    } else {
            Debug.Log("KnockOutIs Going to be unlocked");
	    	GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.coinsToUnlockKnockOut);

			if(!AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.UNLOCKKNOCKOUT)){
				Instantiate (Resources.Load ("SubMenus/AchievementDialog"));
				AchievementManager.UnlockAchievement(AchievementManager.AchievementNames.UNLOCKKNOCKOUT);
			}

	    	GameAnalyticsManager.SendCustomEvent ("Unlock:knockout");
	    	GameConstants.unlockKnockout ();
	    	this.startKnockout ();
	    }
		
	}

	void OnDestroy ()
	{
		// Removing a handler that was never added leaves the event unchanged, so this is harmless
		// when no confirm dialog was opened.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
	}


		
}
