/*
 * Builds the player achievements screen from stored progress. Start may first unlock the coin
 * achievement, then fills the level, match and achievement labels, sets a tick or cross per
 * achievement and works out the win percentage. Update then fills the progress slider toward that
 * percentage a step per frame and removes the AudioSource once it gets there. The back button
 * reads MenuManager.previousState to pick which menu prefab replaces this one. The start-match
 * button switches the ad state and loads the gameplay scene.
 */
using UnityEngine;

public class AchievementsMenuListener : MonoBehaviour
{
	public UILabel percentageSliderLabel;
	public UISlider progressSlider;
	public AudioClip progressIncreaseSound;
	public UISprite[] achievementsStatusArrary;
	public UILabel achievementsLabel;
	public UILabel levelLabel;
	public UILabel totalMatchesPlayed;
	public UILabel totalMatchesWon;
	public UILabel increaseLevel;
	public GameObject btnNext;
	/// <summary>
	/// Held on a 0 to 100 scale while the slider runs from 0 to 1, so Update divides it by 100
	/// before comparing.
	/// </summary>
	float winPercentage;
	/// <summary>
	/// Read once in Start, so a sound setting changed while this menu is open has no effect until
	/// it is rebuilt.
	/// </summary>
	bool isSoundEnabled;
	public GameObject menuItemsWidget;

	void Awake()
	{
		MenuManager.setVisibleAnimated(menuItemsWidget);
	}

	void Start () 
	{
		// Runs before the count label and the icons are filled, so a coin achievement unlocked
		// here is already counted in the "of 10" text and shown as a tick.
		CheckEarnCoinsAchievementStatus();
		CheckLevelIncreaseMessageStatus();
		// The fixed "of 10" matches the ten achievements that achievementsStatus maps to sprite
		// slots.
		achievementsLabel.text = "" + AchievementManager.getTotalNumberOfAchievementsUnlocked() + " of 10";

		levelLabel.text = "" + AchievementManager.getPlayerLevel();

		achievementsStatus();
		isSoundEnabled = ControllerScript.isSoundOn();
		// Starting at zero is what lets Update animate the bar up to the target.
		progressSlider.value = 0;
		// Kept as floats so the division below is not integer division; 3 won of 4 played gives
		// 0.75 * 100 = 75, where ints would give 0.
		float numberOfMatchesWon = ControllerScript.totalNumberOfMatchesWon ();
		float numberOfMatchesPlayed = ControllerScript.totalNumberOfMatchesPlayed ();
		// Guards the division by zero when nothing has been played; only this branch writes the
		// percentage label, since Update writes it while filling.
		if (numberOfMatchesPlayed <= 0)
		{
			winPercentage = 0;
			totalMatchesWon.text = "0";
			totalMatchesPlayed.text = "0";
			percentageSliderLabel.text = winPercentage + "%";
		} 
		else
		{
			winPercentage = ((numberOfMatchesWon / numberOfMatchesPlayed) * 100);
			Debug.Log("winPercentage "+winPercentage);
			totalMatchesWon.text = "" + numberOfMatchesWon;
			totalMatchesPlayed.text = "" + numberOfMatchesPlayed;
		}
		// Coming from the main menu there is no match to go on to, so the next button is hidden.
		if (MenuManager.previousState == MenuManager.MenuState.MAIN_MENU)
		{
			btnNext.SetActive (false);
		} 
		else if (MenuManager.state == MenuManager.MenuState.VERSUS_MENU) 
		{
		}
	}

	void Update()
	{
		// The bar grows 0.005 per frame, so a 75% target takes about 150 frames, and the label
		// shows the value truncated to a whole percent.
		if (progressSlider.value < winPercentage / 100)
		{
			if (isSoundEnabled) 
			{
				// PlayOneShot runs on every frame of the fill, so this needs an AudioSource on the
				// same object.
				GetComponent<AudioSource> ().PlayOneShot (progressIncreaseSound);
			}		
			progressSlider.value += 0.005f;
			percentageSliderLabel.text = "" + (int)(progressSlider.value * 100) + "%";
		}
		else if( GetComponent<AudioSource>( ) != null)
		{
			Debug.Log ("23232");
			Destroy(gameObject.GetComponent<AudioSource> ());			
		}
	}

	public void backButtonClicked () 
	{
		// Only the main menu and versus menu are handled; any other previous state leaves the
		// button with no effect.
		if (MenuManager.previousState == MenuManager.MenuState.MAIN_MENU) 
		{
			MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			// Recorded so the next menu knows it was opened from the achievements screen.
			MenuManager.previousState = MenuManager.MenuState.ACHIEVEMENT_MENU;
			GameObject uiTag = GameObject.FindGameObjectWithTag("UI");
			// The ad state only changes when an object tagged "UI" exists; the menu swap below
			// happens either way.
			if(uiTag != null)
			{
				AdConstants.currentState = AdConstants.States.OnMainMenu;
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
			}
			Instantiate (Resources.Load("Menus/MainMenu"));
			// Destroying the root removes this whole menu, so the new prefab is the only one left.
			Destroy (transform.root.gameObject);
		} 
		else if (MenuManager.previousState == MenuManager.MenuState.VERSUS_MENU)
		{
			MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
			MenuManager.previousState = MenuManager.MenuState.ACHIEVEMENT_MENU;
			Instantiate (Resources.Load("Menus/VersusMenu"));
			Destroy (transform.root.gameObject);
		}
	}

	public void progressBarHelpButton() 
	{
		// The dialog prefab reads these static fields, so they must be set before it is
		// instantiated.
		AlertDialogManager.descriptionText = "Progress tracker lets you find out your over all progress. * 1 Star rewarded when your win percentage is 30%. ** 2 Stars are rewarded for 50%.  *** 3 Stars for 100%";
		AlertDialogManager.enableCloseButton = false;
	    Instantiate(Resources.Load("SubMenus/AlertDialog"));
	}

	public void startMatchButtonClicked()
	{
		GameObject uiTag = GameObject.FindGameObjectWithTag("UI");
		if(uiTag != null)
		{
			AdConstants.currentState = AdConstants.States.OnPlaying;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
		}

		// The state is set before the scene load so the gameplay scene starts in the HUD state.
		MenuManager.state = MenuManager.MenuState.HUD_MENU;
		ControllerScript.LoadGamePlayScene();
	}

	/// <summary>
	/// Slot indexes are fixed: slots 0 to 9 each stand for one named achievement, so the array must
	/// have at least ten entries in this order, or the icons go to the wrong achievements or an
	/// index error is thrown.
	/// </summary>
	void achievementsStatus()
	{

		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.UNLOCKKNOCKOUT)) {
			achievementsStatusArrary [0].GetComponent<UISprite> ().spriteName = "IconTick";
		} else {
			achievementsStatusArrary [0].GetComponent<UISprite>().spriteName = "IconCross";
		}
		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.UNLOCKTOURNAMENT)) {
			achievementsStatusArrary [1].GetComponent<UISprite> ().spriteName = "IconTick";
		} else {
			achievementsStatusArrary [1].GetComponent<UISprite>().spriteName = "IconCross";
		}
		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.DRAWAMATCH)) {
			achievementsStatusArrary [2].GetComponent<UISprite> ().spriteName = "IconTick";
		} else {
			achievementsStatusArrary [2].GetComponent<UISprite>().spriteName = "IconCross";
		}
		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.MAKE7GOALS)) {
			achievementsStatusArrary [3].GetComponent<UISprite> ().spriteName = "IconTick";
		} else {
			achievementsStatusArrary [3].GetComponent<UISprite>().spriteName = "IconCross";
		}
		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.MAKE10GOALS)) {
			achievementsStatusArrary [4].GetComponent<UISprite> ().spriteName = "IconTick";
		} else {
			achievementsStatusArrary [4].GetComponent<UISprite>().spriteName = "IconCross";
		}
		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.WIN10MATCHES)) {
			achievementsStatusArrary [5].GetComponent<UISprite> ().spriteName = "IconTick";
		} else {
			achievementsStatusArrary [5].GetComponent<UISprite>().spriteName = "IconCross";
		}
		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.WIN5CONTINOUSMATHCES)) {
			achievementsStatusArrary [6].GetComponent<UISprite> ().spriteName = "IconTick";
		} else {
			achievementsStatusArrary [6].GetComponent<UISprite>().spriteName = "IconCross";
		}
		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.WINKNOCKOUT)) {
			achievementsStatusArrary [7].GetComponent<UISprite> ().spriteName = "IconTick";
		} else {
			achievementsStatusArrary [7].GetComponent<UISprite>().spriteName = "IconCross";
		}
		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.WINTOURNAMENT)) {
			achievementsStatusArrary [8].GetComponent<UISprite> ().spriteName = "IconTick";
		} else {
			achievementsStatusArrary [8].GetComponent<UISprite>().spriteName = "IconCross";
		}
		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.EARN1000COINS)) {
			achievementsStatusArrary [9].GetComponent<UISprite> ().spriteName = "IconTick";
		} else {
			achievementsStatusArrary [9].GetComponent<UISprite>().spriteName = "IconCross";
		}
	}

	void CheckEarnCoinsAchievementStatus ()
	{
		// The early return means the unlock and its analytics event happen only once.
		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.EARN1000COINS))
		{
			return;
		}

		// The test is ">=", so a balance of exactly 1000 coins counts.
		if(GameConstants.getCoins() >= 1000)
		{
			AchievementManager.UnlockAchievement(AchievementManager.AchievementNames.EARN1000COINS);	
			GameAnalyticsManager.SendCustomEvent("Unlock:EarnCoins");
		}
	}

	void CheckLevelIncreaseMessageStatus ()
	{
		// The upgrade hint shows only once all ten achievements are unlocked; before that the
		// label is hidden.
		if (AchievementManager.getTotalNumberOfAchievementsUnlocked() >= 10)
		{
			increaseLevel.text = "Win "+GameConstants.matchesNeedToUpgradeLevel +" more matches to increase the level";
		}
		else
		{
			increaseLevel.gameObject.SetActive(false);
		}
	}
}
