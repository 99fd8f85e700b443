/*
 * Skip button handler: on click, an object named "btnSkip" hides itself. During the half-time
 * animation it also tells the InGameState_Script on the main camera to PlayHalfTimeAnimation.
 */
using UnityEngine;

public class SkipMenuListener : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){
		// On any object not named "btnSkip" a click does nothing.
		if(this.name.Equals("btnSkip")){
			if(GameConstants.isHalfTimeAnimationRunning){
				this.gameObject.SetActive(false);
				GameObject.FindGameObjectWithTag("MainCamera").GetComponent<InGameState_Script>().PlayHalfTimeAnimation();
				
			}else{
				this.gameObject.SetActive(false);
			}
		}
	}
}
