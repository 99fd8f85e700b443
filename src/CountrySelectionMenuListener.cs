/*
 * Fills the country grid with the teams of the map picked on the map screen. Each child button
 * gets the team's sprite for its normal, hover and pressed states and takes the team's name, which
 * its click handler then stores as the opponent. Buttons beyond the number of teams are destroyed.
 * Back rebuilds the map selection menu.
 */
using UnityEngine;

public class CountrySelectionMenuListener : MonoBehaviour {

	public GameObject countryButtonsParent;

	// Use this for initialization
	void Start () 
	{
		string[] teams = LevelSelectionManager.instance.teamsForContinent(LevelSelectionManager.instance.selectedMapNumber);

		// Destroy takes effect at the end of the frame, so childCount and the GetChild indexes
		// stay the same during this loop.
		for (int i = 0; i < countryButtonsParent.transform.childCount; i++) {

			if(i < teams.Length)
			{
				Debug.Log(teams[i]);
				countryButtonsParent.transform.GetChild(i).gameObject.GetComponent<UISprite>().spriteName = teams[i];
				countryButtonsParent.transform.GetChild(i).gameObject.GetComponent<UIButton>().normalSprite = teams[i];
				countryButtonsParent.transform.GetChild(i).gameObject.GetComponent<UIButton>().hoverSprite = teams[i];
				countryButtonsParent.transform.GetChild(i).gameObject.GetComponent<UIButton>().pressedSprite = teams[i];	

				// CountrySelectionButtonListener reads this object name as the chosen opponent.
				countryButtonsParent.transform.GetChild(i).gameObject.name = teams[i];
			}
			else
			{
				Destroy(countryButtonsParent.transform.GetChild(i).gameObject);
			}
		}
	}
	
	public void backButtonClicked () {
		Instantiate (Resources.Load("Menus/MapSelectionMenu"));
		Destroy (transform.root.gameObject);
	}

	public void countryFlagButtonClicked(GameObject countryFlag)
	{
	}
}
