/*
 * Fills the end-of-match screen in Start. It shows team names and flag sprites for the player's
 * team and the second team, and reads the score from the main camera's InGameState_Script. A coin
 * reward is paid only when the player's team is the winner. The restart and quit handlers set the
 * time scale back to 1 before loading a scene, and the share handler only spawns a dialog.
 */
using UnityEngine;

public class MatchEndMenuManager : MonoBehaviour {
	public UILabel goalsLabel;
	
	public UILabel team1Label;
	public UILabel team2Label;
	
	public UILabel coinsEarn;
	
	public UISprite team1Sprite;
	public UISprite team2Sprite;
	
	private bool isPlayerWonMatch = false;
	
	void Start () {
		// A win means the stored winning team name equals the player's team name. A draw or a loss
		// leaves the flag false, so no coins are shown or paid.
		if(ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam)){
			isPlayerWonMatch = true;

		}
		if(isPlayerWonMatch){
			coinsEarn.text = GameConstants.CoinsEarnQuickMatchWin.ToString();
			
			// The counting label animates up to the same reward value that its text shows.
			coinsEarn.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.CoinsEarnQuickMatchWin;
			// Credits coins by rewriting the stored total, e.g. 100 stored plus a reward of 20
			// saves 120.
			GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.CoinsEarnQuickMatchWin);
		}
		
		team1Label.text = GameConstants.mySelectedTeam;
		team2Label.text = ControllerScript.team2;
		
		team1Sprite.spriteName = GameConstants.mySelectedTeam;
		team2Sprite.spriteName = ControllerScript.team2;
		
		goalsLabel.text = Camera.main.GetComponent<InGameState_Script>().score_local + " - "  + Camera.main.GetComponent<InGameState_Script>().score_visiting;
		
		dispayStoreItemDialog();
	}
	
	public void restartButtonClicked(){
		// Setting 1 here means the loaded scene never starts with a stopped or slowed clock.
		Time.timeScale = 1;
		ControllerScript.LoadGamePlayScene();
	}
	
	public void tellFriendButtonClicked(){
		Instantiate(Resources.Load("SubMenus/SharingDialog"));
	}
	
	public void QuitMatchButtonClicked(){
		Time.timeScale = 1;
		Application.LoadLevel("MainMenuScene");
	}
	
	private void dispayStoreItemDialog(){ 
		if(ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam)){
			return;
		}
		
		if(ControllerScript.totalNumberOfMatchesPlayed() % 2 == 0){
			if(!StoreItemsManagerScript.isUnlimitedEnergyUnlocked()){
			}else if(! StoreItemsManagerScript.isPerfectSnatchUnlocked()){
			}
		}else{
			if(!StoreItemsManagerScript.isPerfectSnatchUnlocked()){
				return;
			}
			if(!StoreItemsManagerScript.isUnlimitedEnergyUnlocked()){
				return;
			}
		}
	}
}
