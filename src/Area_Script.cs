/*
 * Trigger volume that sends any goalkeeper leaving it, own or opponent, back to its origin by
 * setting its GoalKeeper_Script state to GO_ORIGIN.
 */
using UnityEngine;

public class Area_Script : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerExit(Collider coll){

		if((coll.gameObject.tag == "GoalKeeper" || coll.gameObject.tag == "GoalKeeper_Oponent")){
			coll.gameObject.GetComponent<GoalKeeper_Script>().state = GoalKeeper_Script.GoalKeeper_State.GO_ORIGIN;
		}

	}
}
