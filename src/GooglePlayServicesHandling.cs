/*
 * Draws a debug panel of buttons at twice normal size, each firing one platform feature:
 * leaderboard and achievement screens, a purchase, a fixed score submission, a local notification,
 * rate and plain dialogs, a Google Plus button and a Facebook page. The leaderboard and
 * achievement buttons first check the connection. When it is down they ask the
 * GooglePlayServicesManager on the object tagged "GooglePlayServices" to connect, and the manager
 * opens the requested screen once connected.
 */
using UnityEngine;

public class GooglePlayServicesHandling : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI() {
		// The matrix is set again at the start of every OnGUI pass, so every GUILayout control
		// below is drawn and hit-tested at double scale.
		GUI.matrix = Matrix4x4.Scale(new Vector3(2f, 2f, 2f));
		if (GUILayout.Button("Leaderboard")) {
			if (!GooglePlayConnection.CheckState()) {
				GameObject.FindGameObjectWithTag("GooglePlayServices").GetComponent<GooglePlayServicesManager>().intializeGooglePlayServices("leaderboard");
			}
			else {   		
				GooglePlayManager.instance.showLeaderBoardById(GameConstants.leaderBoardKey);
			}
		}
		if (GUILayout.Button("Achievments")) {

			if (!GooglePlayConnection.CheckState()) {
				GameObject.FindGameObjectWithTag("GooglePlayServices").GetComponent<GooglePlayServicesManager>().intializeGooglePlayServices("achievements");
			}
			else {
				GooglePlayManager.instance.showAchivmentsUI();
			}
		}
		if (GUILayout.Button("In app")) {
			GameBillingManager.purchase (GameConstants.INAPPKEY_REMOVEADS);
		}
		if (GUILayout.Button("Submit Score")) {
			// Always submits the constant 60 to the leaderboard, not a score taken from play.
			GooglePlayManager.instance.submitScoreById (GameConstants.leaderBoardKey, 60);			
		}

		// for local notificatoins
		if (GUILayout.Button ("Local Notificatoins")) {

			// Always uses the first entry of comeBackMessages, with the delay in seconds taken
			// from comeBackMessageAfterSeconds.
			AndroidNotificationManager.ScheduleLocalNotification(GameConstants.comeBackTitle ,GameConstants.comeBackMessages[0],GameConstants.comeBackMessageAfterSeconds);
		}

		// for android native widgets

		if (GUILayout.Button ("Rate Us Dialog")) {
			AndroidRateUsPopUp.Create(GameConstants.ratepopubTitle,GameConstants.ratepopubMessage,GameConstants.ratepopubOkButtonText,GameConstants.ratepopubLaterButtonText,GameConstants.ratepopubMoreGamesButtonText,GameConstants.ratepopubUrl);
		}
		if (GUILayout.Button (" Dialog")) {
			// Reuses the rate-us title and message, with the later and more-games texts as the two
			// button labels.
			AndroidDialog.Create(GameConstants.ratepopubTitle,GameConstants.ratepopubMessage,GameConstants.ratepopubLaterButtonText,GameConstants.ratepopubMoreGamesButtonText);
		}
		if (GUILayout.Button ("Create Google Plus Button ")) {
			AndroidNative.CreateGooglePlusButton("https://play.google.com/store/apps/details?id=com.welvitro.real.street.football.soccer");
		}

		if (GUILayout.Button ("Open Facebook")) {
			GoogleDataSave.OpenFacebookPage();
		}
	}
}
