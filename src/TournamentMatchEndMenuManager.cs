/*
 * Settles a finished tournament match on the results screen. Start decides draw, win or loss,
 * awards the matching coins and updates the player's and opponent's records. It then gives the
 * other teams random results, sorts the table by points, and shows names, flags and score. After
 * the last match it finds the winners and resets the tournament; otherwise it advances and saves
 * the match number. The buttons leave through MainMenuScene, with MenuManager.state set for the
 * next menu.
 */
using UnityEngine;
using System.Collections;

public class TournamentMatchEndMenuManager : MonoBehaviour
{
	public UILabel goalsLabel;
	public UILabel team1Label;
	public UILabel team2Label;
	
	public UILabel coinsEarn;
	
	public UISprite team1Sprite;
	public UISprite team2Sprite;
	
	public GameObject nextMatchButton,restartButton;
	
	public UILabel menuTitleLabel;
	
	bool isPlayerWonMatch;

	void Start()
	{	
		// A win is set only when the winning team is the player's. matchDraw is checked first, so
		// a draw takes precedence both here and in assigntournamentPoints.
		if (ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam)) {
			isPlayerWonMatch = true;
		}
		if (ControllerScript.matchDraw) {
			coinsEarn.text = GameConstants.coinsEarntournamentMatchDraw.ToString();
			
			
			// endingValue makes the counting label tick from 0 up to the coins earned.
			coinsEarn.gameObject.GetComponent<NGUICountingLabelScript> ().endingValue = GameConstants.coinsEarntournamentMatchDraw;
			
			GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.coinsEarntournamentMatchDraw);
			
		}
		else if (isPlayerWonMatch) {
			
			int diff = Camera.main.GetComponent<InGameState_Script> ().score_local
				- Camera.main.GetComponent<InGameState_Script> ().score_visiting;
			coinsEarn.text = GameConstants.coinsEarntournamentMatchWin.ToString();
			
			
			
			coinsEarn.gameObject.GetComponent<NGUICountingLabelScript> ().endingValue = GameConstants.coinsEarntournamentMatchWin;
			
			GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.coinsEarntournamentMatchWin);
		
			if (diff > 3) {
				diff = 3;

				
			}	
		
			
		
		}
		else {
			coinsEarn.text = GameConstants.coinsEarntournamentMatchLose.ToString();
			
			
			coinsEarn.gameObject.GetComponent<NGUICountingLabelScript> ().endingValue = GameConstants.coinsEarntournamentMatchLose;
			
			GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.coinsEarntournamentMatchLose);
		}
		
		// Order matters: the player and opponent are scored before the random results and the
		// sort, and FindWinner below relies on that sorted list.
		assigntournamentPoints ();
		assigntournamentPointsToOtherTeams ();

		// Team names double as sprite names, so each flag is looked up by team name.
		team1Label.text = GameConstants.mySelectedTeam;
		team2Label.text = ControllerScript.team2;
		
		team1Sprite.spriteName = GameConstants.mySelectedTeam;
		team2Sprite.spriteName = ControllerScript.team2;
		
		goalsLabel.text = Camera.main.GetComponent<InGameState_Script>().score_local
				+ " - "
				+ Camera.main.GetComponent<InGameState_Script>().score_visiting;
		
		dispayStoreItemDialog();


		
		// Match numbers start at 0, so TOURNAMENT_MATCHES - 1 marks the last match: with 5
		// matches, that is match 4.
		if (GameConstants.tournamentMatchNumber == GameConstants.TOURNAMENT_MATCHES - 1) {
			
				
				FindWinner();
				
			
				Destroy(nextMatchButton);
				Destroy(restartButton);
			
			
			GameConstants.tournamentQuitAndResetStaticVariables();
			
		}
		else{
			
			GameAnalyticsManager.SendCustomEvent("tournament:matchesplay:"+GameConstants.tournamentMatchNumber);
			// The number is incremented before saving, so the saved state points at the next
			// match.
			GameConstants.tournamentMatchNumber++;
			
			GameConstants.SavetournamentStaticVariablesValue();
			
			
			
			// Loops the next button's first child moving from a local y of 73, which draws the eye
			// to it.
			iTween.MoveFrom(nextMatchButton.gameObject.transform.GetChild(0).gameObject,
			                iTween.Hash("y",73,"loopType","loop","isLocal",true,"Time",1f)
			                );
		}
	}


	public void assigntournamentPoints()
	{
		
		
		// Only the entries named as the player's team and the current opponent change; all others
		// are left for assigntournamentPointsToOtherTeams.
		if (ControllerScript.matchDraw) {
			for (int i = 0; i < GameConstants.tournamentPlayingTeams.Count; i++)
			{
				tournamentTeam team = (tournamentTeam)GameConstants.tournamentPlayingTeams[i];
				
				if (team.name == GameConstants.mySelectedTeam) {
					team.pointss += GameConstants.tournamentMatchDrawPoints;
					team.draw++;
				}
				else if (team.name == GameConstants.tournamentOppenentTeam) {
					
					team.pointss += GameConstants.tournamentMatchDrawPoints;
					team.draw++;
				}
			}
		}
		else if ( isPlayerWonMatch) {
			
			for (int i = 0; i < GameConstants.tournamentPlayingTeams.Count; i++)
			{
				
				tournamentTeam team = (tournamentTeam)GameConstants.tournamentPlayingTeams[i];
				
				if (team.name == GameConstants.mySelectedTeam) {
					// A win gives the player tournamentMatchWinPoints and the opponent
					// tournamentMatchLosePoints, and a loss swaps them.
					team.pointss += GameConstants.tournamentMatchWinPoints; 
					team.win++;
					
				
				}
				else if (team.name == GameConstants.tournamentOppenentTeam) {
					
					team.pointss += GameConstants.tournamentMatchLosePoints;  
					team.lose++;
				}
			}
			
		}
		else {
			for (int i = 0; i < GameConstants.tournamentPlayingTeams.Count; i++)
			{
				tournamentTeam team = (tournamentTeam)GameConstants.tournamentPlayingTeams[i];
				
				if (team.name == GameConstants.mySelectedTeam) {
					team.pointss += GameConstants.tournamentMatchLosePoints;
					team.lose++;
				}
				else if (team.name == GameConstants.tournamentOppenentTeam) {
					
					team.pointss += GameConstants.tournamentMatchWinPoints;
					team.win++;
				}
				
			}
		
	
		
		}

	}

	void assigntournamentPointsToOtherTeams()
	{	
		// The array has two slots fewer than the team count, one for each team other than the
		// player and the opponent.
		int[] randomArray = new int[GameConstants.tournamentPlayingTeams.Count-2];


		Debug.Log ("tournament playing team total "+GameConstants.tournamentPlayingTeams.Count);

		for (int i = 0; i < randomArray.Length; i+=2) {
		
			// Random.Range with ints returns 0 or 1 here, so each pair is a loss and a win (0, 2)
			// or two draws (1, 1). With 6 teams, the 4 slots form two pairs.
			int random = Random.Range(0,2);
		
			switch (random) {
			case 0:
					randomArray[i] = 0; randomArray[i+1] = 2;
					break;
			case 1:
					randomArray[i] = 1; randomArray[i+1] = 1;
					break;
			case 2:
					randomArray[i] = 2; randomArray[i+1] = 1;
					break;
			}
		
		}
		
		for (int i = 0; i < randomArray.Length; i++) {
			Debug.Log ("the random array value is. "+randomArray[i]);
		}

		int iterator = 0;

		// Slots are handed out in list order, skipping the player and opponent, and each slot
		// value doubles as points: 0 for a loss, 1 for a draw, 2 for a win.
		for (int i = 0; i < GameConstants.tournamentPlayingTeams.Count; i++) {
		
			tournamentTeam team = (tournamentTeam)GameConstants.tournamentPlayingTeams[i];
		
			Debug.Log ("tournament teamm "+team +"  "+GameConstants.mySelectedTeam+"   "+GameConstants.tournamentOppenentTeam);

			if(team.name == GameConstants.mySelectedTeam || team.name == GameConstants.tournamentOppenentTeam){
				continue;}

			  switch(randomArray[iterator]){
				case 0: team.lose++;break;
				case 1: team.draw++;break;
				case 2: team.win++;break;
				}

			team.pointss+= randomArray[iterator] ;


			iterator++;
			
		
		}
	

	

		// The sort is ascending, so the leader ends up last, which is where TournamentWinners
		// looks.
		GameConstants.tournamentPlayingTeams.Sort(new sortTeamsByPoints());
	
	}
	
	
	public void  restartButtonClicked(){
		
		// Time.timeScale is global and survives scene loads, so it is restored to 1 before the
		// menus run.
		Time.timeScale = 1;
		
		// Subscribes the coin-deduction handlers to the shared dialog's static events before the
		// dialog is shown.
		AlertDialogManager.AlertDialogConfirmButtonClicked += new AlertDialogManager.OnClickEvent (AlertDialogDeductCoinsConfirmButonClicked);
		AlertDialogManager.AlertDialogCancelButtonClicked += new AlertDialogManager.OnClickEvent (AlertDialogDeductCoinsCancelButtonClicked);
		
		
		AlertDialogManager.descriptionText =GameConstants.coinsToRestartKnockoutMatch +" coins will be deduct " ;
		AlertDialogManager.enableCloseButton = true;
		Instantiate (Resources.Load ("SubMenus/AlertDialog")); 
	}
	
	
	public void nextMatchButtonClicked(){
		
		Time.timeScale = 1;
		
		MenuManager.state = MenuManager.MenuState.TOURNAMENT_MENU;
		// The state is saved before the scene load, which discards this screen.
		GameConstants.SavetournamentStaticVariablesValue();
		Application.LoadLevel("MainMenuScene");
		
	}
	
	
	
	public void tellFriendButtonClicked(){
		Instantiate(Resources.Load("SubMenus/SharingDialog"));
	}
	public void QuitMatchButtonClicked(){
		
		Time.timeScale = 1;
		
		if (GameConstants.tournamentMatchNumber == GameConstants.TOURNAMENT_MATCHES - 1) {
			
			QuitTournament();
			
		}
		else {
			
			QuitTournament();
		}
		
	}
	void dispayStoreItemDialog(){
		
		// Returns at once when the player won.
		if (ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam)) {
			
			return;
		}
		
		if (ControllerScript.totalNumberOfMatchesPlayed () % 2 == 0) {
			if (!StoreItemsManagerScript.isUnlimitedEnergyUnlocked()) {
				
			}
			else  if (!StoreItemsManagerScript.isPerfectSnatchUnlocked()) {
			}
		}
		else {
			if (!StoreItemsManagerScript.isPerfectSnatchUnlocked()) {
			}
			else if (!StoreItemsManagerScript.isUnlimitedEnergyUnlocked())  {
				
			}
		}
	}
	
	/// <summary>
	/// Leaves for the main menu without saving or resetting the tournament state.
	/// </summary>
	void QuitTournament(){
		
		
		MenuManager.state =  MenuManager.MenuState.MAIN_MENU;
			
				
				Application.LoadLevel("MainMenuScene");			
		

	}
	

	
	
	/// <summary>
	/// Confirm keeps the tournament progress saved, while the cancel handler below resets it; each
	/// then returns to the main menu.
	/// </summary>
	void AlertDialogConfirmButtonClicked(){
		Debug.Log ("onclick Event recieved in button listener");
		
		MenuManager.state =  MenuManager.MenuState.MAIN_MENU;
		GameConstants.SavetournamentStaticVariablesValue();
		Application.LoadLevel("MainMenuScene");
		
	}
	
	void AlertDialogCancelButtonClicked(){
		MenuManager.state =  MenuManager.MenuState.MAIN_MENU;
		
		GameConstants.tournamentQuitAndResetStaticVariables();
		
		Application.LoadLevel("MainMenuScene");
		
	}
	void AlertDialogDeductCoinsConfirmButonClicked(){

	}
	
	void AlertDialogDeductCoinsCancelButtonClicked(){
		
	}
	
	
	/// <summary>
	/// Each handler is removed by an equal delegate, and removing one that was never added has no
	/// effect.
	/// </summary>
	void OnDestroy() {
		Debug.Log ("Removed From Listener");
		AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent (AlertDialogConfirmButtonClicked);
		AlertDialogManager.AlertDialogCancelButtonClicked -= new AlertDialogManager.OnClickEvent (AlertDialogCancelButtonClicked);
		
		AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent (AlertDialogDeductCoinsConfirmButonClicked);
		AlertDialogManager.AlertDialogCancelButtonClicked -= new AlertDialogManager.OnClickEvent (AlertDialogDeductCoinsCancelButtonClicked);

	}
	
	/// <summary>
	/// Orders teams by points, ascending: it returns 1 when a has more, -1 when it has fewer, and 0
	/// on ties.
	/// </summary>
	private class sortTeamsByPoints : System.Collections.IComparer
	{
		
		
		
		int System.Collections.IComparer.Compare(System.Object a, System.Object b)
		{
			
			
			
			tournamentTeam r = (tournamentTeam)a;
			
			tournamentTeam r1 = (tournamentTeam)b;
			
			
			
			
			
			if(r.pointss > r1.pointss) {
				
				
				
				return 1;
				
			} else if (r.pointss < r1.pointss) {
				
				
				
				return -1;
				
			} else {
				
				
				return 0;
				
			}
			
			
		}
	




	}
	
	
	
	void  FindWinner () {
		Debug.Log ("my selected team is "+GameConstants.mySelectedTeam);
		
		// All teams tied on the top points count as winners, and the player wins if their team is
		// among them.
		ArrayList winners = TournamentWinners(GameConstants.tournamentPlayingTeams);
		
		if (winners.Count == 1) {
			tournamentTeam winner= (tournamentTeam)winners[0];

			if(winner.name == GameConstants.mySelectedTeam)
			{
				YouWon();
			}
			else{
				YouLose();
			} 
			
			
			
		}
		else {
			bool didsomeonewin = false;
			string winnersString = "Winners are ";
			
			for (int i = 0; i < winners.Count; i++) {
				tournamentTeam winner = (tournamentTeam)winners[i];
				Debug.Log (" team "+winner.name+"  "+GameConstants.mySelectedTeam);
				
				if (winner.name == GameConstants.mySelectedTeam) {
					didsomeonewin = true;
				}
				
				winnersString += winner.name + "  ";
			}
			
			if (didsomeonewin) {
				YouWon();
			}
			else {
				YouLose();
			}
			
			
		}
		
	}
	
	void YouWon () {
		// The achievement dialog appears only the first time, while the victory menu appears on
		// every win.
		GameAnalyticsManager.SendCustomEvent("tournament:win");
		
		if(!AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.WINTOURNAMENT)){
			Instantiate(Resources.Load ("SubMenus/AchievementDialog"));

			AchievementManager.UnlockAchievement(AchievementManager.AchievementNames.WINTOURNAMENT);
		}

		
		Instantiate (Resources.Load ("Menus/VictoryMenu"));
		
	}
	
	void YouLose () {
		
		Instantiate (Resources.Load ("SubMenus/LostMenu"));
		
	}
	
	ArrayList TournamentWinners(ArrayList tournamentPlayingTeams){
		
		ArrayList winners = new ArrayList();
		
		// Needs a non-empty list sorted ascending by points. It takes the last team and walks back
		// while the points tie, stopping at the first lower score: with points [1, 3, 4, 4], it
		// returns the two 4-point teams.
		tournamentTeam winner = (tournamentTeam) tournamentPlayingTeams[tournamentPlayingTeams.Count-1];
		
		winners.Add (winner);
		
		Debug.Log ("first winner is "+ winner.name+" "+winner.pointss);
		
		for(int i=tournamentPlayingTeams.Count-2 ;i >= 0 ;i-- ){
			
			tournamentTeam team = (tournamentTeam) tournamentPlayingTeams[i];
			
			if(winner.pointss == team.pointss){
				winners.Add(team);
				Debug.Log ("other winner is "+ team.name+"  "+team.pointss);
			}
			else{
				Debug.Log ("other losers is "+ team.name+"  "+team.pointss);
				break;
			}
		}
		return winners ;
		
	}

}
