/*
 * Button handlers for a share dialog: Close destroys the dialog object, and Twitter sharing is
 * handed to the TwitterSharing component on the object tagged "UI".
 */
using UnityEngine;
using UMP;

public class SharingDialogListener : MonoBehaviour {

	int score = 0;

	// Use this for initialization
	void Awake () {
	
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		

	}

	public void Close()
		{
			Destroy (this.gameObject);
		}

	public void ShareOnTwitter(){
		GameObject.FindGameObjectWithTag("UI").GetComponent<TwitterSharing>().ShareStatus();
	}

	public void ShareOnGooglePlus(){
	}

	public void ShareOnFacebook(){
	}



		
}
