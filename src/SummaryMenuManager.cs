/*
 * Shows the half-time or full-time summary over a match, choosing between them by
 * InGameState_Script.gameTime: below 70 counts as half time. Start hides the mobile joystick,
 * copies team names, flags and the pass, goal and attack counts from static match stats, and
 * scales the background in. It reveals the content two seconds later, when a rate-us dialog may
 * also appear. At half time, continue restores the time scale, restarts play and brings the
 * joystick back. At full time it spawns the end menu for the current mode. Full time also switches
 * the ad manager to its game-over state, and analytics events go out for a player's first
 * completed match.
 */
using UnityEngine;

public class SummaryMenuManager : MonoBehaviour {
	
	public UILabel title;
	
	public UILabel name_team1;
	public UILabel name_team2;
	
	public UILabel pass_team1;
	public UILabel pass_team2;
	
	public UILabel goals_team1;
	public UILabel goals_team2;

	public UILabel attacks_team1;
	public UILabel attacks_team2;
	
	public UISprite flag_team1;
	public UISprite flag_team2;
	
	
	public GameObject content;
	public GameObject background;
	
	bool isHalfTime;
	private GameObject mobileJoystick;
	
	// Use this for initialization
	void Start () {
		// The joystick reference is kept so continue can turn it back on after half time. In a
		// scene without one it stays null and both uses are skipped.
		mobileJoystick = GameObject.FindGameObjectWithTag("MobileJoystick");
		if(mobileJoystick != null){
			mobileJoystick.SetActive(false);
		}
		
		updateData();
		
		// ignoretimescale lets the background grow in from zero even while the match clock is
		// stopped.
		iTween.ScaleFrom(background,iTween.Hash("x",0,"y",0,"z",0,"Time",1,"ignoretimescale",true));
		
		// Invoke runs on scaled time, so if the time scale is 0 when this runs, showContent waits
		// until time resumes.
		Invoke("showContent",2);
		
		// showContent turns the content back on, and it cannot run before this Start returns.
		content.SetActive(false);
		
		// For example, a gameTime of 45 gives HALF TIME, while 70 or more gives SUMMARY.
		isHalfTime = InGameState_Script.gameTime < 70;
		if(isHalfTime){
			title.text = "HALF TIME";
		}else{
			title.text = "SUMMARY";
			GameObject UI = GameObject.FindGameObjectWithTag("UI");
			// The ad state changes only when an object tagged UI exists, and that tag is looked up
			// a second time to get its AdManager.
			if(UI != null){
				AdConstants.currentState = AdConstants.States.OnGameOver;
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
			}
		}
		
		// Analytics run on both screens, and CallAnanalytics branches on isHalfTime itself.
		CallAnanalytics();
	}
	
	private void updateData(){
		name_team1.text = GameConstants.mySelectedTeam;
		name_team2.text = ControllerScript.team2;
		
		flag_team1.spriteName = GameConstants.mySelectedTeam;
		flag_team2.spriteName = ControllerScript.team2;
		
		// Concatenating with an empty string turns each count into label text.
		pass_team1.text = "" + GameStatsScript.ownTeamPasses;
		pass_team2.text = "" + GameStatsScript.otherTeamPasses;
		
		goals_team1.text =   "" + GameStatsScript.ownTeamGoals;
		goals_team2.text = "" + GameStatsScript.otherTeamGoals;
		
		attacks_team1.text = "" + GameStatsScript.ownTeamAttacks;
		attacks_team2.text = "" + GameStatsScript.otherTeamAttacks;
		
	}
	
	private void showContent(){
		content.SetActive(true);
		
		// The rate-us dialog can appear only once the content is shown, two seconds after Start.
		displayRateUsDialog();
	}
	
	public void continueButtonClicked(){
		if(isHalfTime){
			Time.timeScale =1;
			Camera.main.GetComponent<InGameState_Script>().setupGameAfterHalfTime();
			// Destroying the root removes the whole summary overlay. The joystick is still turned
			// back on below, using the reference cached in Start.
			Destroy(gameObject.transform.root.gameObject);
			
			if(mobileJoystick != null){
				mobileJoystick.SetActive(true);
			}
			
			
		}else{
			Debug.Log("game mode is " + GameModeManager.mode);
			// Each game mode has its own end-menu prefab. For any other mode none is spawned, but
			// the summary is still destroyed.
			if(GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH)
				Instantiate(Resources.Load("SubMenus/MatchEndMenu_Quick"));
			
			else if(GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT)
				Instantiate(Resources.Load("SubMenus/MatchEndMenu_Knockout"));
			
			else if(GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT)
				Instantiate(Resources.Load("SubMenus/MatchEndMenu_Tournament"));
			
			Destroy(gameObject.transform.root.gameObject);
			
		}
	}
	
	private void displayRateUsDialog(){
		// The dialog shows only at full time, only on an even nonzero match count (e.g. after 2, 4
		// or 6 matches played), and only if the user has not rated.
		if(ControllerScript.totalNumberOfMatchesPlayed() != 0 && !isHalfTime){
			if(ControllerScript.totalNumberOfMatchesPlayed() % 2 == 0){
				if(!ControllerScript.hasUserRatedApp()){
					Instantiate(Resources.Load("SubMenus/RateUsDialog"));
				}				
			}
			
		}
	}
	
	private void CallAnanalytics(){
		// There are two tiers. Players who are both playing for the first time and completing
		// their first match get event names with firstimeplaying. Other first-match completers get
		// the plain prefix.
		if(GameAnalyticsManager.isUserCompleteingMatchFirstTime() && GameAnalyticsManager.isUserPlayingFirstTime()){
			if(isHalfTime){
				// At half time only the mode is logged, and userCompleteingMatchFirstTime is not
				// called, so the full-time summary of the same match still reports.
				GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:mode:" + GameModeManager.mode);
			}else{
				GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:firstMatchComplete");
				GameAnalyticsManager.userCompleteingMatchFirstTime();
				
				// Draw is checked before the winner name, so a draw is never counted as a win or a
				// loss.
				if(ControllerScript.matchDraw){
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:draw");
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:drawGoal:"+GameStatsScript.ownTeamGoals);
				}
				else if(ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam)){
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:win");
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:winGoal:"+GameStatsScript.ownTeamGoals);
					// Own goals minus other goals, e.g. a 3-1 win sends winGoalDiff:2.
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:winGoalDiff:"+ (GameStatsScript.ownTeamGoals - GameStatsScript.otherTeamGoals));
				}
				else {
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:lose");
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:loseGoal:"+GameStatsScript.ownTeamGoals);
					// Reversed here so the value comes out positive, e.g. losing 1-4 sends
					// loseGoalDiff:3.
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstimeplaying:loseGoalDiff:"+ (GameStatsScript.otherTeamGoals - GameStatsScript.ownTeamGoals));
				}
			}
		}else if(GameAnalyticsManager.isUserCompleteingMatchFirstTime()){
			if(isHalfTime){
				GameAnalyticsManager.SendCustomEvent("firstMatchComplete:mode:" + GameModeManager.mode);
				// Nothing follows this branch, so the return has the same effect as the first
				// tier's half-time path.
				return;
			}else{
				GameAnalyticsManager.SendCustomEvent("firstMatchComplete:firstMatchComplete");
				GameAnalyticsManager.userCompleteingMatchFirstTime();
				
				if(ControllerScript.matchDraw){
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:draw");
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:drawGoal:"+GameStatsScript.ownTeamGoals);
				}
				else if(ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam)){
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:win");
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:winGoal:"+GameStatsScript.ownTeamGoals);
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:winGoalDiff:"+ (GameStatsScript.ownTeamGoals - GameStatsScript.otherTeamGoals));
				}else {
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:lose");
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:loseGoal:"+GameStatsScript.ownTeamGoals);
					GameAnalyticsManager.SendCustomEvent("firstMatchComplete:loseGoalDiff:"+ (GameStatsScript.otherTeamGoals - GameStatsScript.ownTeamGoals));
				}
			}
		}
	}
	
}
