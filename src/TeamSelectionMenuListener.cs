/*
 * Lets the player pick a team with arrows or a flag slider. Start remembers the team held on entry
 * and places indexOfTeam1 on it. The arrow and flag methods move that index through
 * ControllerScript's team list and write GameConstants.mySelectedTeam. nextButtonClicked saves a
 * first choice at once, asks for confirmation through the shared alert dialog's static events when
 * the team has changed, and otherwise just moves on.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamSelectionMenuListener : MainMenuListener {


	public  UISprite team1Logo;
	int indexOfTeam1 = 0;
	string[] arrayOfTeamLogo;
	string prevSelectedTeam;
	public UILabel teamName;

	// Use this for initialization
	void Start () {

		prevSelectedTeam = GameConstants.mySelectedTeam;

		arrayOfTeamLogo = ControllerScript.getArrayOfTeams ();
		if (GameConstants.mySelectedTeam == string.Empty) {
			// An empty selection, such as on a first run, defaults to the first listed team.
			GameConstants.mySelectedTeam=arrayOfTeamLogo[0];
		}
		// The arrows move on from the shown team.
		indexOfTeam1 = System.Array.IndexOf (arrayOfTeamLogo, GameConstants.mySelectedTeam);

		team1Logo.spriteName = GameConstants.mySelectedTeam;
		
	}
	
	
	/// <summary>
	/// Buttons are told apart by their GameObject names, and arrow clicks are passed to
	/// TeamSelectionManager.instance rather than handled here.
	/// </summary>
	void OnClick(){
		if(this.gameObject.name.Equals ("DownArrow_1")){
			TeamSelectionManager.instance.selectNextTeam(1);
		}
		else if(this.gameObject.name.Equals ("UpArrow_1")){
			TeamSelectionManager.instance.selectPreviousTeam(1);
		}
		
		else if(this.gameObject.name.Equals ("StartButton")){
			
		}
		else if(this.gameObject.name.Equals ("BackButton")){
			
		}
		
		
	}
	
	public void downArrowClicked(){
		
		// The index is incremented first and then wrapped: with 4 teams, index 3 becomes 4, which
		// resets to 0.
		if(++indexOfTeam1>=arrayOfTeamLogo.Length){
			indexOfTeam1 = 0;
		}
		
		Debug.Log ("idnex2"+indexOfTeam1);

		team1Logo.spriteName = arrayOfTeamLogo[indexOfTeam1%arrayOfTeamLogo.Length];
		GameConstants.mySelectedTeam = arrayOfTeamLogo [indexOfTeam1 % arrayOfTeamLogo.Length];

		// Collapsing the logo to zero scale and tweening it back to 1 over 0.05 s gives the pop-in
		// on each change.
		team1Logo.gameObject.transform.localScale=new Vector3(0f,0f,0f);
		iTween.ScaleTo(team1Logo.gameObject,iTween.Hash("x",1,"y",1,"z",1,"Time",0.05f));
		GameConstants.loadMySelectedTeam ();
	}

	public void upArrowClicked(){
		
		// The index is decremented first and then wrapped: index 0 becomes -1, which resets to the
		// last index, 3 with 4 teams.
		if(--indexOfTeam1<0){
			indexOfTeam1 = arrayOfTeamLogo.Length-1;
		}
		
		
		team1Logo.spriteName = arrayOfTeamLogo[indexOfTeam1%arrayOfTeamLogo.Length];
		GameConstants.mySelectedTeam = arrayOfTeamLogo [indexOfTeam1 % arrayOfTeamLogo.Length];

		team1Logo.gameObject.transform.localScale=new Vector3(0f,0f,0f);
		
		iTween.ScaleTo(team1Logo.gameObject,iTween.Hash("x",1,"y",1,"z",1,"Time",0.05f,"EaseType","easeOutBounce"));
	}
	
	
	public void backButtonClicked(int backButton){
		
		// previousState picks which menus to rebuild, and coming from settings recreates both the
		// settings submenu and the main menu.
		if(MenuManager.previousState == MenuManager.MenuState.SETTING_MENU){
			
			Instantiate(Resources.Load ("SubMenus/SettingsMenu"));
			Instantiate(Resources.Load ("Menus/MainMenu"));
		}
		else if(MenuManager.previousState == MenuManager.MenuState.MAIN_MENU){
			Instantiate(Resources.Load ("Menus/MainMenu"));
		}
		else{
			Instantiate(Resources.Load ("Menus/SelectionMenu"));
		}
		Destroy(gameObject.transform.root.gameObject);
	}
	
	
	public void nextButtonClicked(){
		
		GameConstants.mySelectedTeam = team1Logo.spriteName;

		if(string.IsNullOrEmpty(prevSelectedTeam)){
			GameConstants.saveMySelectedTeam();
			GameAnalyticsManager.SendCustomEvent("teamSelectionMenu:firstTeam:"+GameConstants.mySelectedTeam);
			OpenSelectionMenu();
			//load selection menu

		}
		else if(!prevSelectedTeam.Equals(GameConstants.mySelectedTeam)){
		
			// These subscriptions are made only on the changed-team path, and OnDestroy removes
			// them.
			AlertDialogManager.AlertDialogConfirmButtonClicked += new AlertDialogManager.OnClickEvent (AlertDialogConfirmButtonClicked);
			AlertDialogManager.AlertDialogCancelButtonClicked += new AlertDialogManager.OnClickEvent (AlertDialogCancelButtonClicked);
			
			
			AlertDialogManager.descriptionText = "knockouts, tournaments will be reset. ? ";
			AlertDialogManager.enableCloseButton = true;
			Instantiate (Resources.Load ("SubMenus/AlertDialog"));
			Debug.Log (" -------------- 2 --------------");
		}
		else{
			Debug.Log (" -------------- 3 --------------");
			OpenSelectionMenu();
			
		}
		
	}
	
	public void sliderFlagButtonClicked(GameObject flag){
		team1Logo.spriteName = flag.name;	
		teamName.text  = flag.name;
		// Syncing the index lets the arrows step on from the flag's team rather than from the last
		// arrow position.
		indexOfTeam1 = System.Array.IndexOf (arrayOfTeamLogo, flag.name);
		
		GameConstants.mySelectedTeam = flag.name;
	}
	
	
	void AlertDialogConfirmButtonClicked(){
		GameConstants.saveMySelectedTeam();
		GameAnalyticsManager.SendCustomEvent("teamSelectionMenu:changeTeam:"+GameConstants.mySelectedTeam);
		
		GameConstants.KnockoutQuitAndResetStaticVariables();
		GameConstants.tournamentQuitAndResetStaticVariables();
		OpenSelectionMenu();
		
	}
	
	/// <summary>
	/// Leaves without saving or resetting anything, with the saved team back in place.
	/// </summary>
	void AlertDialogCancelButtonClicked(){
		GameConstants.loadMySelectedTeam();
		OpenSelectionMenu();
	}
	
	void OpenSelectionMenu(){
		
		Instantiate (Resources.Load ("Menus/SelectionMenu"));
		MenuManager.previousState = MenuManager.state;
		MenuManager.state = MenuManager.MenuState.SELECTION_MENU;
		// Destroying the root removes the whole menu and fires OnDestroy, which detaches the
		// dialog handlers.
		Destroy(gameObject.transform.root.gameObject);
	}
	
	
	void OnDestroy() {
		Debug.Log ("Removed From Listener");
		// Removing a fresh delegate for the same method works because delegates compare equal by
		// target and method.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent (AlertDialogConfirmButtonClicked);
		AlertDialogManager.AlertDialogCancelButtonClicked -= new AlertDialogManager.OnClickEvent (AlertDialogCancelButtonClicked);
	}
	
}
