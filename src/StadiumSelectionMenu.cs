/*
 * Lets the player pick one of three stadiums numbered 1 to 3, where 2 and 3 start covered by lock
 * overlay objects. Picking an unlocked stadium stores the choice and moves straight on to the
 * versus menu. Picking a locked one opens a coin-purchase confirm dialog when the stored coins
 * cover the price, or a not-enough-coins dialog when they do not. A confirm deducts coins, unlocks
 * and selects the stadium, then moves on. The in-app purchase callback does the same without
 * charging coins. Every move on or back spawns the next menu prefab and destroys this menu's root,
 * and OnDestroy then removes the static dialog handlers.
 */
using UnityEngine;

public class StadiumSelectionMenu : MonoBehaviour {
	
	/// <summary>
	/// This flag tells the shared confirm handler which stadium to buy. It is true only after
	/// stadium 2's dialog opens. Confirm leaves this menu and cancel clears the flag, so it never
	/// outlives one dialog.
	/// </summary>
	bool isStadium2Unlock;
	public GameObject nextButtonGameObject;
	public UILabel stadiumNameLabel;
	
	public GameObject lockStadium_2;
	public GameObject lockStadium_3;

	public GameObject menuItemsWidget;
	
	void Awake(){
		// Awake passes the widget to MenuManager.setVisibleAnimated before Start fills in the
		// labels.
		MenuManager.setVisibleAnimated(menuItemsWidget);
	}

	
	// Use this for initialization
	void Start () {
		// Cleared at start so the confirm handler defaults to stadium 3 until stadium 2's dialog
		// sets it.
		isStadium2Unlock = false;
		
		// Only 1, 2 and 3 have names, and any other stored value leaves the label text as the
		// prefab set it.
		if(ControllerScript.getCurrentSelectedStadium() == 1)
			stadiumNameLabel.text = "PERFECT STREET";
		else if(ControllerScript.getCurrentSelectedStadium() == 2)
			stadiumNameLabel.text = "RED BRICKS";
		else if(ControllerScript.getCurrentSelectedStadium() == 3)
			stadiumNameLabel.text = "GREENY ROADS";
		
		
		// Lock overlays are destroyed for stadiums that are already unlocked, keyed by the strings
		// stadium2 and stadium3.
		if(ControllerScript.isStadiumUnlock("stadium2"))
			Destroy(lockStadium_2);
		
		if(ControllerScript.isStadiumUnlock("stadium3"))
			Destroy(lockStadium_3);
	}
	
	/// <summary>
	/// Stadium 1 has no lock check, so it is always selectable.
	/// </summary>
	public void stadiumOneButtonClicked(){
		ControllerScript.setCurrentSelectedStadium(1);
		stadiumNameLabel.text = "PERFECT STREET";
		nextButtonClicekd();
	}
	
	public void stadiumTwoButtonClicked(){
		if(ControllerScript.isStadiumUnlock("stadium2")){
			ControllerScript.setCurrentSelectedStadium(2);
			stadiumNameLabel.text = "RED BRICKS";
			nextButtonClicekd();
		}
		else{
			// The price check is inclusive: with exactly the price in coins, e.g. 500 of 500, the
			// confirm dialog opens and the purchase would leave 0.
			if(GameConstants.coinsToUnlockStadium2 <= GameConstants.getCoins()){
				isStadium2Unlock = true;
				AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
				AlertDialogManager.AlertDialogCancelButtonClicked += AlertDialogCancelButtonClicked;
				AlertDialogManager.descriptionText = "Unlock STADIUM for "+ GameConstants.coinsToUnlockStadium2 +" coins";
				AlertDialogManager.enableCloseButton = true;
				Instantiate(Resources.Load("SubMenus/AlertDialog"));
			}
			else{
				// The cost and name reach the coins dialog through static fields, set before the
				// dialog is created.
				CoinsAlertMenuListener.itemCost = GameConstants.coinsToUnlockStadium2;
				CoinsAlertMenuListener.itemName = "RED BRICKS";
				Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
			}
		}
	}
	
	public void stadiumThreeButtonClicked(){
		if(ControllerScript.isStadiumUnlock("stadium3")){
			ControllerScript.setCurrentSelectedStadium(3);
			stadiumNameLabel.text = "GREENY ROADS";
			nextButtonClicekd();
		}
		else{
			if(GameConstants.coinsToUnlockStadium3 <= GameConstants.getCoins()){
				// Unlike stadium 2, this path leaves isStadium2Unlock false, which is how the
				// shared confirm handler knows to buy stadium 3.
				AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
				AlertDialogManager.AlertDialogCancelButtonClicked += AlertDialogCancelButtonClicked;
				AlertDialogManager.descriptionText = "Unlock STADIUM for "+ GameConstants.coinsToUnlockStadium3 +" coins";
				AlertDialogManager.enableCloseButton = true;
				Instantiate(Resources.Load("SubMenus/AlertDialog"));
			}
			else{
				CoinsAlertMenuListener.itemCost = GameConstants.coinsToUnlockStadium3;
				CoinsAlertMenuListener.itemName =  "GREENY ROADS";
				Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
			}
		}
	}
	
	/// <summary>
	/// Returns to the menu for the current game mode. For any other mode no menu is spawned, but
	/// this menu is still destroyed.
	/// </summary>
	public void backButtonClicked(){
		if(GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH)
			Instantiate(Resources.Load("Menus/SelectionMenu"));
		
		else if(GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT)
			Instantiate(Resources.Load("Menus/KnockoutLevelsMenu"));

		else if(GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT)
			Instantiate(Resources.Load("Menus/TournamentLevelsMenu"));
		
		Destroy(transform.root.gameObject);
	}
	
	/// <summary>
	/// Every successful selection, confirm and in-app purchase ends here, so all of them land on
	/// the versus menu.
	/// </summary>
	public void nextButtonClicekd(){
		Instantiate(Resources.Load("Menus/VersusMenu"));
		Destroy(transform.root.gameObject);
	}
	
	private void AlertDialogConfirmButtonClicked(){
		if(isStadium2Unlock){
			// Coins are deducted by rewriting the stored total: with 800 coins and a price of 500,
			// 300 are saved.
			GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.coinsToUnlockStadium2);
			ControllerScript.unlockStadium("stadium2");
			ControllerScript.setCurrentSelectedStadium(2);
			
			
			// The lock overlay is removed at once, although nextButtonClicekd then destroys this
			// whole menu.
			Destroy(lockStadium_2);
			CoinsAlertMenuListener.itemName = "RED BRICKS";
			ControllerScript.setCurrentSelectedStadium(2);
			nextButtonClicekd();
		}
		else{
			GameConstants.updateCoins(GameConstants.getCoins()- GameConstants.coinsToUnlockStadium3);
			ControllerScript.unlockStadium("stadium3");
			ControllerScript.setCurrentSelectedStadium(3);
			
			
			Destroy(lockStadium_3);
			CoinsAlertMenuListener.itemName = "GREENY ROADS";
			ControllerScript.setCurrentSelectedStadium(3);
			nextButtonClicekd();
		}
	}
	
	/// <summary>
	/// Cancel closes only the dialog. Clearing the flag keeps a later stadium 3 confirm from buying
	/// stadium 2.
	/// </summary>
	private void AlertDialogCancelButtonClicked(){
		isStadium2Unlock = false;
	}
	
	public void animateNextButton(){
		// ScaleFrom starts the button at scale 2 and bounces it back to its current scale over one
		// second.
		iTween.ScaleFrom(nextButtonGameObject,iTween.Hash("x",2,"y",2,"z",2,"Time",1,"EaseType","easeOutBounce"));
	}
	
	/// <summary>
	/// No coins are deducted here, unlike the dialog confirm. A key that matches neither stadium
	/// still moves on to the versus menu with the current selection.
	/// </summary>
	public void InappPurchaseSuccessfull(string itemKey){
		Debug.Log("InAppSuccessfull KEY " + itemKey);
		
		if(itemKey.Equals(GameConstants.INAPPKEY_RED_BRICKS_STADIUM)){
			ControllerScript.unlockStadium("stadium2");
			ControllerScript.setCurrentSelectedStadium(2);
		}
		if(itemKey.Equals(GameConstants.INAPPKEY_GREENY_ROADS_STADIUM)){
			ControllerScript.unlockStadium("stadium3");
			ControllerScript.setCurrentSelectedStadium(3);
		}
		nextButtonClicekd();
	}
	
	void OnDestroy(){
		// The events are static, so the handlers are removed here; otherwise a later dialog would
		// call into this destroyed menu.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogCancelButtonClicked -= AlertDialogCancelButtonClicked;
	}
}
