/*
 * Counts a UILabel up from 0 by one per frame until it reaches endingValue, which other code sets
 * after creation; index then jumps to 99999999 so the optional bounce plays only once.
 */
using UnityEngine;

 
public class NGUICountingLabelScript : MonoBehaviour {
	
	public bool endingAnimation = false;
	
	[HideInInspector]
	public int endingValue ;

	int index ;
	

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UILabel> ().text = "" + 0;
	}
	
	// Update is called once per frame
	void Update () {

		if(index < endingValue){
			index++;
			gameObject.GetComponent<UILabel> ().text = "" + index;
		}
		else if(index==endingValue){
			index = 99999999;
			
			if(endingAnimation){
				iTween.ScaleFrom(gameObject,iTween.Hash("x",2,"y",2,"z",2,"Time",1,"EaseType","easeOutBounce"));
			}
		}
		else{
			
		}
	
	}

}
