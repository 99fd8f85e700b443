/*
 * Fills the header bar once, in Start, with the team flag, coin balance, player level and
 * achievement count, and hides the flag if no team is chosen. The more games button switches the
 * ad state when an object tagged "UI" exists.
 */
using UnityEngine;

public class HeaderBarListener : MonoBehaviour {
	public UISprite teamFlag;
	public UILabel coinsLabel;
	public UILabel levelLabel;
	public UILabel achievementsLabel;

	void Awake () 
	{
	}
	
	void Start () 
	{
		// An empty team name means no team has been chosen yet, so there is no flag to draw.
		if (GameConstants.mySelectedTeam == string.Empty) 
		{
			teamFlag.gameObject.SetActive (false);
		} 
		else 
				{
					teamFlag.GetComponent<UISprite> ().spriteName = GameConstants.mySelectedTeam;
				}
		coinsLabel.text = GameConstants.getCoins().ToString();
		levelLabel.text = AchievementManager.getPlayerLevel().ToString();
		achievementsLabel.text = "" + AchievementManager.getTotalNumberOfAchievementsUnlocked() + " of 10";
	}
	
	public void MoreGamesButtonClicked () 
	{
		GameObject uiTag = GameObject.FindGameObjectWithTag("UI");
		if(uiTag != null){
			AdConstants.currentState = AdConstants.States.OnMoreGames;
			uiTag.GetComponent<AdManager>().ChangeState();
		}
	}
}
