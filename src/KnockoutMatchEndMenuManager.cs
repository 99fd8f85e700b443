/*
 * Runs the end-of-match screen for knockout mode. Start decides the result by comparing the
 * winning team with the player's team and adds that result's coins. A loss removes the next and
 * restart buttons and shows a toast. A win shows stars from the goal difference, then either ends
 * the knockout on the last match or moves to the next match and saves. The scoreboard is filled
 * from InGameState_Script on the main camera. The button handlers set Time.timeScale back to 1
 * before leaving for the main menu scene.
 */
using UnityEngine;

public class KnockoutMatchEndMenuManager : MonoBehaviour {
	
	public UILabel goalsLabel, team1Label, team2Label, coinsEarn;
	public UISprite team1Sprite, team2Sprite;
	public GameObject nextMatchButton, restartMatchButton;
	public UISprite starsSprite;
	public UILabel matchSummaryText;
	public UILabel menuTitleLabel;
	/// <summary>
	/// False unless Start finds the player's team is the winner; QuitTournament reads it to decide
	/// whether to reset progress.
	/// </summary>
	bool isPlayerWonMatch;
	
	void Start () {
		
		if (ControllerScript.winningTeam.Equals (GameConstants.mySelectedTeam))
		{
			isPlayerWonMatch = true;
		}
		if (!isPlayerWonMatch)
		{
			Destroy (nextMatchButton);
			Destroy (restartMatchButton);
			ToastDialogManager.message = "Oops.. Knocked Out.";
			Instantiate(Resources.Load("SubMenus/Toast"));
			coinsEarn.text = GameConstants.coinsEarnKnockoutLose.ToString();
			coinsEarn.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.coinsEarnKnockoutLose;
			// The earned coins go onto the stored balance, and the counting label animates up to
			// the earned amount.
			GameConstants.updateCoins (GameConstants.getCoins () + GameConstants.coinsEarnKnockoutLose);
		}
		else 
		{
			iTween.MoveFrom(nextMatchButton.gameObject.transform.GetChild (0).gameObject, iTween.Hash ("y", 73, "loopType", "loop", "isLocal", true, "Time", 1.0f));
		}

		if (isPlayerWonMatch) 
		{
			// Goals for the local side minus the visiting side; the cap below means 5-1 gives
			// "3_star" and 2-1 gives "1_star".
			int goalsdifferent = Camera.main.GetComponent<InGameState_Script>().score_local - Camera.main.GetComponent<InGameState_Script>().score_visiting;
			matchSummaryText.text = "Yayy!!!... You won the Match by "+goalsdifferent+" Goals" ;
			coinsEarn.text = GameConstants.coinsEarnKnockoutWin.ToString();
			coinsEarn.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.coinsEarnKnockoutWin;
			GameConstants.updateCoins (GameConstants.getCoins () + GameConstants.coinsEarnKnockoutWin);
			if (goalsdifferent > 3) {
				goalsdifferent = 3;
			}
			starsSprite.spriteName = ""+goalsdifferent+"_star";
			iTween.ScaleFrom(starsSprite.gameObject, iTween.Hash ("x", 3, "y", 3, "isLocal", true, "Time", 1.0f, "EaseType", "easeOutBounce"));
			// On the last match, index knockoutTotalMatches - 1, progress is reset here, so the
			// title set after this block uses the reset match number.
			if (GameConstants.knockoutMatchNumber == GameConstants.knockoutTotalMatches-1) {
				Destroy (nextMatchButton);
				Destroy (restartMatchButton);
				matchSummaryText.text = "Yayy!!!... You won the knockout :)" ;
				GameAnalyticsManager.SendCustomEvent("knockoutWin");
				GameConstants.KnockoutQuitAndResetStaticVariables();
				// The dialog and the unlock happen only the first time a knockout is won.
				if (!AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.WINKNOCKOUT))
				{
				Instantiate (Resources.Load("SubMenus/AchievementDialog"));
					AchievementManager.UnlockAchievement (AchievementManager.AchievementNames.WINKNOCKOUT);
				}
				Instantiate (Resources.Load("Menus/VictoryMenu"));
			}
			else
			{
				// Advancing and saving here means the knockout menu shows the next match, and the
				// title below names it.
				GameConstants.knockoutMatchNumber++;
				GameConstants.SaveKnockoutStaticVariablesValue();
			}
		}
		menuTitleLabel.text = GameModeManager.KnockoutMatchTitle(GameConstants.knockoutMatchNumber);
		Debug.Log (GameConstants.knockoutMatchNumber + " " + GameConstants.knockoutTotalMatches);
		team1Label.text = GameConstants.mySelectedTeam;
		team2Label.text = ControllerScript.team2;
		team1Sprite.spriteName = GameConstants.mySelectedTeam;
		team2Sprite.spriteName = ControllerScript.team2;
		goalsLabel.text = Camera.main.GetComponent<InGameState_Script>().score_local + " - " + Camera.main.GetComponent<InGameState_Script>().score_visiting;
		dispayStoreItemDialog ();
	}
	
	public void restartButtonClicked ()
	{
		// Only restores normal time flow; nothing else happens here.
		Time.timeScale = 1.0f;
	}
	
	public void nextMatchButtonClicked ()
	{
		Time.timeScale = 1.0f;
		MenuManager.state = MenuManager.MenuState.KNOCKOUT_MENU;
		// MenuManager.state is static, so the KNOCKOUT_MENU value is still set after the scene
		// load.
		Application.LoadLevel("MainMenuScene");
	}
	
	public void tellFriendButtonClicked ()
	{
		Instantiate (Resources.Load("SubMenus/SharingDialog"));
	}
	
	public void QuitMatchButtonClicked()
	{
		Time.timeScale = 1.0f;
		QuitTournament ();
	}

	void dispayStoreItemDialog () {
		if(ControllerScript.winningTeam.Equals (GameConstants.mySelectedTeam)){
			return;
		}

		if ((ControllerScript.totalNumberOfMatchesPlayed () % 2) == 0) {
			if (!StoreItemsManagerScript.isUnlimitedEnergyUnlocked ()) {
			} else if (!StoreItemsManagerScript.isPerfectSnatchUnlocked ()) {

			}
		} else {
			if (!StoreItemsManagerScript.isPerfectSnatchUnlocked ()) {
			} else if (!StoreItemsManagerScript.isUnlimitedEnergyUnlocked ()) {

			}
		}
	}
	
	void QuitTournament ()
	{
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		// After a win the progress is kept, since it was already saved or reset above; after a
		// loss it is cleared.
		if (!isPlayerWonMatch) {
			GameConstants.KnockoutQuitAndResetStaticVariables ();
		}
		Application.LoadLevel("MainMenuScene");
	}
	
	// Action to be performed when confirm button is clicked on alert dialog
	void AlertDialogConfirmButtonClicked ()
	{
		Debug.Log ("onclick Event recieved in button listener");
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		// Confirm keeps the knockout progress for later, while cancel below resets it.
		GameConstants.SaveKnockoutStaticVariablesValue ();
		Application.LoadLevel("MainMenuScene");
	}
	
	void AlertDialogCancelButtonClicked ()
	{
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		GameConstants.KnockoutQuitAndResetStaticVariables ();
		Application.LoadLevel("MainMenuScene");
	}
	
	void AlertDialogDeductCoinsConfirmButonClicked ()
	{
	}
	
	void AlertDialogDeductCoinsCancelButtonClicked ()
	{
	}

	void OnDestroy()
	{
		Debug.Log ("Removed From Listener");
		// Removes the handler from the static event so it is not invoked on this destroyed menu.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
	}
}
