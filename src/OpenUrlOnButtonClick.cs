/*
 * Opens androidURL through the platform's URL handler when this object is clicked.
 */
using UnityEngine;

public class OpenUrlOnButtonClick : MonoBehaviour {

	public string appleId;
   
   public string androidURL;

	void OnClick(){
		Application.OpenURL(androidURL);
		

	}

}
