using UnityEngine;

public class VictoryMenuListener : MonoBehaviour {

	public UILabel text;

	// Use this for initialization 
	void Start () {
		
		// Modes other than these two keep the prefab's text.
		if (GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT) {
			
			text.text="KNOCKOUT WON";
			
		}
		
		else if (GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT) {
			
			text.text="TOURNAMENT WON";
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// The call with an argument resolves to Object.Destroy, not to this method.
	/// </summary>
	public void Destroy(){
		Destroy(gameObject.transform.root.gameObject);
	}
	
	
	
	
	
}
