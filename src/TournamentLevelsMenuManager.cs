/*
 * Shows the tournament table and sends the player on to the next match. Start loads the saved
 * tournament state and, on a fresh tournament, builds the team list with random opponents. It then
 * fills one ranking row per team and hides the unused rows. nextButtonClicked picks the first team
 * the host has not yet faced as ControllerScript.team2 and opens stadium selection.
 */
using UnityEngine;
using System.Collections;

public class TournamentLevelsMenuManager : MainMenuListener
{

	public UILabel matchTitleLabel;
	public UILabel matchSubTitleLabel;

	public GameObject[] tournamentTeamsRankingArray;
	

	public GameObject menuItemsWidget;

	void Awake(){
	
	}




	public void loadtournamentTeams(){
		GameConstants.LoadtournamentStaticVariablesValue();

		matchTitleLabel.text = GameConstants.tournamentMatchNumber.ToString();

		Debug.Log ("enter in tournament playing teams.   2   ");


		// Only a fresh tournament, match 0 with no teams, generates opponents; otherwise the
		// loaded list is kept.
		if (GameConstants.tournamentMatchNumber == 0 && GameConstants.tournamentPlayingTeams.Count <= 0) {
			Debug.Log ("checking tournament sledon "); 
			tournamentRandomTeamSelection();
		}
		else {
			
		}
	}

		// Use this for initialization
		void Start ()
		{
		loadtournamentTeams ();
		Debug.Log ("enter in tournament playing teams.  1 ");
		
		
		for (int i = 0; i < GameConstants.tournamentPlayingTeams.Count; i++)
		{
			
					
			Debug.Log("enter in tournament teams rankings. "+tournamentTeamsRankingArray.Length);
			tournamentTeam team = (tournamentTeam)GameConstants.tournamentPlayingTeams[i];
			tournamentTeamsRankingArray[i].GetComponentInChildren<UISprite>().spriteName =team.name;
			
			// The four labels are taken in child order as wins, losses, draws and points, so the
			// label order in the row prefab matters.
			UILabel[] labels = tournamentTeamsRankingArray[i].GetComponentsInChildren<UILabel>();
			labels[0].text = team.win.ToString();
			labels[1].text = team.lose.ToString();
			labels[2].text = team. draw.ToString();
			labels[3].text = team.pointss.ToString();
		
		}
		if (tournamentTeamsRankingArray.Length > GameConstants.tournamentPlayingTeams.Count) {
			// Rows past the team count are hidden from the end backwards: with 6 rows and 4 teams,
			// indices 5 and 4 are hidden.
			for (int i=tournamentTeamsRankingArray.Length-1; i>=GameConstants.tournamentPlayingTeams.Count;i-- ){
				tournamentTeamsRankingArray[i].SetActive(false);
			}
		
		}
		
		for (int i = 0; i < GameConstants.tournamentPlayingTeams.Count; i++)
		{
			tournamentTeam t = (tournamentTeam)GameConstants.tournamentPlayingTeams[i];
			if (t.matchNumber == GameConstants.tournamentMatchNumber) {
				t.playing = true;
				break;	
			}
		}
		
		Debug.Log(" Result "+GameConstants.tournamentMatchNumber +"  "+ GameConstants.TOURNAMENT_MATCHES);
	}




	public void nextButtonClicked(){
		
		
	
		Debug.Log ("next button cliekd.ed ");
		 // When the match number already equals TOURNAMENT_MATCHES, only the state is saved and
		 // the menu stays open.
		 if(GameConstants.tournamentMatchNumber == GameConstants.TOURNAMENT_MATCHES){
			
			GameConstants.SavetournamentStaticVariablesValue();
		}
		else{
		
		for(int i=0 ; i<GameConstants.tournamentPlayingTeams.Count;i++){
			tournamentTeam team = (tournamentTeam)GameConstants.tournamentPlayingTeams[i];
			
			if(team.alreadyPlayedWithHost == false && team.name != GameConstants.mySelectedTeam){
				team.alreadyPlayedWithHost = true;
				GameConstants.tournamentOppenentTeam = team.name;
				
				Debug.Log("opponnet team is "+team.name +" myselectedteam "+GameConstants.mySelectedTeam);
				break;
			}
		}
	
		// If no unplayed team is found, team2 gets whatever tournamentOppenentTeam already held.
		ControllerScript.team2 = GameConstants.tournamentOppenentTeam ;
		
		MenuManager.state = MenuManager.MenuState.STADIUM_SELECTION_MENU;
		Instantiate (Resources.Load ("Menus/StadiumSelectMenu"));
		Destroy(gameObject.transform.root.gameObject);
		}
		
	
	}

	public void backButtonClicked(){
		
		MenuManager.state = MenuManager.MenuState.SELECTION_MENU;
		Instantiate (Resources.Load ("Menus/SelectionMenu"));
		Destroy(gameObject.transform.root.gameObject);
	}
	
	
	
			public void tournamentRandomTeamSelection(){
			
			string[] arrayOfTeamLogo = ControllerScript.getArrayOfTeams ();
			
		if (GameConstants.tournamentPlayingTeams == null) {
			Debug.Log(" tournament playing teams was null . ");
			GameConstants.tournamentPlayingTeams = new ArrayList ();
			
		
			
		}
		// The player's entry is added first, with 10 as its third argument where each opponent
		// gets its loop index.
		tournamentTeam thisTeam = new tournamentTeam (GameConstants.mySelectedTeam, 0, 10, true, 0, 0, 0, false);
		
		GameConstants.tournamentPlayingTeams.Add (thisTeam);
			
			arrayOfTeamLogo = reshuffle(arrayOfTeamLogo);

		        int iterator = 0;

			for(int i=0 ;i< GameConstants.TOURNAMENT_MATCHES;i++){
			
			
				// Skips the player's own team in the shuffled list. With [A, Me, B] and 2 matches,
				// i=0 takes A, and i=1 sees Me and takes B. The list needs TOURNAMENT_MATCHES
				// teams besides the player's.
				if(arrayOfTeamLogo[iterator].Equals (GameConstants.mySelectedTeam)){
					iterator++;
				}
			
				tournamentTeam team= new tournamentTeam(arrayOfTeamLogo[iterator],0,i,false,0,0,0,false);
				
				GameConstants.tournamentPlayingTeams.Add (team);
			
				iterator++;
		}
			
			
	
	}


	
	string[] reshuffle(string[] names){
		// Loop over array.
		for (int i = 0; i < names.Length; i++) {
			// Get random index.
			string temp = names [i];
			// Random.Range with ints excludes its maximum, so the swap target lies in [i,
			// Length-1]. This makes a Fisher–Yates shuffle, done in place on the caller's array.
			int randomIndex = Random.Range (i, names.Length);

			// Swap.
			
			names [i] = names [randomIndex];
			names [randomIndex] = temp;
			
		}
		
		return names;
	}
}
