/*
 * Backs a settings panel. Start paints the selected team flag and the on/off sprites for sound and
 * Facebook sharing from stored settings, and each toggle handler then flips the sprite and the
 * stored setting together. The two reset actions share one pair of alert-dialog handlers, and a
 * flag set before the dialog opens tells the confirm handler which mode to reset. Those handlers
 * are added to static events on AlertDialogManager and removed in OnDestroy. The other handlers
 * open the tutorial, the leaderboard or team selection, restore purchases, or destroy the whole
 * panel root.
 */
using UnityEngine;

public class SettingsMenuListener : MonoBehaviour {
	
	public GameObject musicStatus;
	public GameObject shareStatus;
	public GameObject selectedTeam;
	private bool isKnockoutAlertDialog;
	
	
	void Start(){
		Debug.Log(this);
		Debug.Log("settings menu called. ");
		// With no team chosen yet (an empty name), the flag object is hidden rather than given an
		// empty sprite name.
		if(GameConstants.mySelectedTeam == string.Empty){
			selectedTeam.SetActive(false);
		}
		else{
			selectedTeam.GetComponent<UISprite>().spriteName = GameConstants.mySelectedTeam;
		}

		
		if(ControllerScript.isFacebookSharingEnabled()){
			// The sprite name doubles as the toggle state. MusicStatus and facebookShareStatus
			// read BtnOn or BtnOff back to decide which way to flip.
			shareStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOn";
		}else{
			shareStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOff";
		}
		
		if(ControllerScript.isSoundOn()){
			musicStatus.gameObject.GetComponent<UISprite>().spriteName="BtnOn";
		}else{
			musicStatus.gameObject.GetComponent<UISprite>().spriteName="BtnOff";
		}
	}
	
	void OnClick()
	{

	}
	
	public void ResetKnockout(){
		// This is set before the dialog is spawned, because the shared confirm handler reads it to
		// pick the knockout reset over the tournament one.
		isKnockoutAlertDialog = true;
		AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked += AlertDialogCancelButtonClicked;
		AlertDialogManager.descriptionText = "All your progress will be lost ? ";
		// The description and close-button settings are static fields, so they are assigned before
		// the dialog prefab is created.
		AlertDialogManager.enableCloseButton = true;
		Instantiate(Resources.Load("SubMenus/AlertDialog"));		
	}
	
	public void ResetTournament(){
		// False sends a later confirm to the tournament reset.
		isKnockoutAlertDialog = false;
		AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked += AlertDialogCancelButtonClicked;
		AlertDialogManager.descriptionText = "All your progress will be lost ? ";
		AlertDialogManager.enableCloseButton = true;
		Instantiate(Resources.Load("SubMenus/AlertDialog"));		
	}
	
	public void CloseDialog(){
		// Destroys the top of this hierarchy, not just this object, so the whole panel closes and
		// OnDestroy removes the dialog handlers.
		Destroy(transform.root.gameObject);
	}
	
	
	public void MusicStatus(){
		if(musicStatus.gameObject.GetComponent<UISprite>().spriteName == "BtnOn"){
			musicStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOff";
			// Sound takes a bool here, while the sharing toggle below takes an int.
			ControllerScript.toggleSoundOnOff(false);
		}
		else {
			musicStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOn";
			ControllerScript.toggleSoundOnOff(true);
		}
	}
	
	
	public void facebookShareStatus(){
		if(shareStatus.gameObject.GetComponent<UISprite>().spriteName == "BtnOn"){
			shareStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOff";
			// Sharing is stored through an int flag: 0 turns it off and 1 turns it on.
			ControllerScript.toggleFacebookSharingOnOff(0);

		}
		else{
			shareStatus.gameObject.GetComponent<UISprite>().spriteName = "BtnOn";
			ControllerScript.toggleFacebookSharingOnOff(1);

		}
	}
	
	public void RestorePurchases(){
		GameBillingManager.RestoreProducts ();
	}
	
	public void OpenTutorial(){
		Instantiate(Resources.Load("SubMenus/TutorialMenu"));
	}
	
	public void OpenLeaderboard(){
		// When not connected, this only starts sign-in, tagged "leaderboard", and the board is not
		// shown until it succeeds. It needs an object tagged GooglePlayServices that has
		// GooglePlayServicesManager.
		if(GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED){
			GameObject.FindGameObjectWithTag("GooglePlayServices").GetComponent<GooglePlayServicesManager>().intializeGooglePlayServices("leaderboard");

		}else
			GooglePlayManager.instance.showLeaderBoard(GameConstants.leaderBoardKey);
	}
	
	
	
	/// <summary>
	/// Confirm quits and resets the chosen mode's static values, and cancel leaves the saved ones as
	/// they are. Both return the menu state to SETTING_MENU.
	/// </summary>
	private void AlertDialogConfirmButtonClicked(){
		if(isKnockoutAlertDialog){
			GameConstants.KnockoutQuitAndResetStaticVariables();
		}else{
			GameConstants.tournamentQuitAndResetStaticVariables();
		}
		
		MenuManager.state = MenuManager.MenuState.SETTING_MENU;
	}
	
	private void AlertDialogCancelButtonClicked(){
		MenuManager.state = MenuManager.MenuState.SETTING_MENU;
	}
	
	void OnDestroy(){
		// The events are static and outlive this panel, so without these removals a later dialog
		// would still call into the destroyed panel.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogCancelButtonClicked;
	}
	
	public void ChangeTeam(){
		// The state is switched and the team menu spawned first, and only then are this panel and
		// the main menu destroyed. previousState records that the team menu was entered from
		// settings.
		MenuManager.state = MenuManager.MenuState.TEAM_SELECTION_MENU;
		Instantiate(Resources.Load("Menus/TeamSelectMenu"));
		MenuManager.previousState = MenuManager.MenuState.SETTING_MENU;
		Destroy(transform.root.gameObject);
		GameObject mainMenu = GameObject.FindGameObjectWithTag("MainMenu");
		// No object may carry the MainMenu tag here, so the lookup is null-checked before
		// destroying.
		if(mainMenu != null)
			Destroy(mainMenu);
	}

}
