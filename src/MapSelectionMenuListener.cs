/*
 * Map selection: each of the six buttons passes its continent number, 1 to 6, to one helper. The
 * helper opens the country selection menu and stores the number for it. Back switches the ad state
 * when an object tagged "UI" exists and rebuilds the main menu.
 */
using UnityEngine;

public class MapSelectionMenuListener : MonoBehaviour {
	
	void Start () 
	{
	}
	
	public void oneButtonClicked () 
	{
		openTeamSelectionMenuForContinent (1);
	}

	public void twoButtonClicked () 
	{
		openTeamSelectionMenuForContinent (2);
	}

	public void threeButtonClicked () 
	{
		openTeamSelectionMenuForContinent (3);
	}

	public void fourButtonClicked () 
	{
		openTeamSelectionMenuForContinent (4);
	}

	public void fiveButtonClicked () 
	{
		openTeamSelectionMenuForContinent (5);
	}

	public void sixButtonClicked () 
	{
		openTeamSelectionMenuForContinent (6);
	}

	public void backButtonClicked () 
	{
		GameObject uiTag = GameObject.FindGameObjectWithTag("UI");
		if(uiTag != null){
			AdConstants.currentState = AdConstants.States.OnMainMenu;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
		}
		Instantiate (Resources.Load("Menus/MainMenu"));
		Destroy (transform.root.gameObject);
	}

	void openTeamSelectionMenuForContinent(int continentNumber)
	{
		// Setting the map number right after Instantiate still works, because the new menu's Start
		// runs later, before its first frame, and reads selectedMapNumber then.
		Instantiate (Resources.Load("Menus/CountrySelectionMenu"));
		LevelSelectionManager.instance.selectedMapNumber = continentNumber;
		Destroy (transform.root.gameObject);
	}
}
