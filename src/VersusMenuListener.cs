/*
 * Shows the player's team against ControllerScript.team2 before a match, with an adjustable
 * game-time factor. In quick match, Awake first picks a random opponent other than the player's
 * team; other modes use the team2 already set. Next opens the achievements menu and back returns
 * to stadium selection, each recording VERSUS_MENU as previousState.
 */
using UnityEngine;


public class VersusMenuListener : MonoBehaviour {

		public UILabel team1Name;
		public UILabel team2Name;

		public UISprite team1Flag;
		public UISprite team2Flag;

		public GameObject time;

		public GameObject menuItemsWidget;
		// Use this for initialization
		void Awake () {

				if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH) {
					selectRandomnTeamForQuickMatch ();
				} else if (GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT) {
					
				} else if (GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT) {
						Debug.Log ("tournaments visignt team " + ControllerScript.team2);
				}



				team1Name.text = GameConstants.mySelectedTeam;
				team2Name.text = ControllerScript.team2;

				team1Flag.spriteName = GameConstants.mySelectedTeam;
				team2Flag.spriteName = ControllerScript.team2;

		
				time.GetComponent<UILabel> ().text = ControllerScript.getGamePlayTimeFactor() + "";


		        MenuManager.setVisibleAnimated(menuItemsWidget);

		}

		public void nextButtonClicekd(){


		   MenuManager.state = MenuManager.MenuState.ACHIEVEMENT_MENU;
		   MenuManager.previousState = MenuManager.MenuState.VERSUS_MENU;

		   Instantiate(Resources.Load ("Menus/PlayerAchievementsMenu"));
		   // Destroying the root removes this whole menu once the next one has been created.
		   Destroy(gameObject.transform.root.gameObject);



		}

		public void backButtonClicked(){
		
				MenuManager.state = MenuManager.MenuState.STADIUM_SELECTION_MENU;
				MenuManager.previousState = MenuManager.MenuState.VERSUS_MENU;

				Instantiate (Resources.Load ("Menus/StadiumSelectMenu"));
				Destroy(gameObject.transform.root.gameObject);
		}

		void selectRandomnTeamForQuickMatch ()
		{
				string[] arrayOfTeamLogo = ControllerScript.getArrayOfTeams ();
				int selectedIndex = Random.Range (0, arrayOfTeamLogo.Length);
		
				string team = arrayOfTeamLogo [selectedIndex];
				Debug.Log ("Random-> " + team + " Own-> " + GameConstants.mySelectedTeam);
				// Rerolls by recursion until the pick differs from the player's team, so the list
				// must hold at least one other team.
				if (team.Equals (GameConstants.mySelectedTeam)) {
						selectRandomnTeamForQuickMatch ();
				} else {
						ControllerScript.team2 = team;

				}


		}



		public void LeftArrowClick ()
		{
		
				UILabel gameTime = GameObject.FindGameObjectWithTag ("TimeLabel").GetComponent<UILabel> ();
				// The label text holds the current factor, and the arrows keep it between 1 and 5,
				// so pressing left at 1 or right at 5 changes nothing.
				int time = int.Parse (gameTime.text);
				if (time > 1) {
						time--;
						ControllerScript.setGamePlayTimeFactor (time);
						
						gameTime.text = "" + time;
				
				}
		}
	
		public void RightArrowClick ()
		{
				UILabel gameTime = GameObject.FindGameObjectWithTag ("TimeLabel").GetComponent<UILabel> ();
				int time = int.Parse (gameTime.text);
				if (time < 5) {
						time++;
						ControllerScript.setGamePlayTimeFactor (time);
						
			
						gameTime.text = "" + time;
				}
		}







}
