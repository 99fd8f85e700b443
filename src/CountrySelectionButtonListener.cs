/*
 * Records this flag button's object name as the opponent country, then loads the gameplay scene.
 */
using UnityEngine;

public class CountrySelectionButtonListener : MonoBehaviour {

	void Start () {
	}
	
	void OnClick()
	{
		LevelSelectionManager.instance.selectedOponentCountry = gameObject.name;
		Debug.Log("--->>>> "+LevelSelectionManager.instance.selectedOponentCountry);
		ControllerScript.LoadGamePlayScene();
	}
}
