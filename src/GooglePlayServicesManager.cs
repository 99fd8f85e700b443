/*
 * Connects to Google Play services and listens for connection and score events; Start does this on
 * its own only when GameConstants.signupGooglePlayServices is 1. The task ("leaderboard" or
 * "achievements") is kept, and that screen opens once the player is connected.
 */
using UnityEngine;

public class GooglePlayServicesManager : MonoBehaviour {
	private string playerLabel = "Player disconnected";
	private int score = 100;
	private GPLeaderBoard loadedLeaderBoard;
	private string pendingTask;

	// Use this for initialization
	void Start () {
		if (GameConstants.signupGooglePlayServices == 1)
		{
			intializeGooglePlayServices (string.Empty);
		}
	
	}
	public void  intializeGooglePlayServices(string task)
	{
		pendingTask = task;
		// Listeners are added before connect so that the connection result event is not missed,
		// once: a second request first drops those of the first.
		removeListeners ();
		GooglePlayConnection.instance.addEventListener("player_connected", OnAuth);
		GooglePlayConnection.instance.addEventListener("player_disconnected", OnAuthFailed);
		GooglePlayManager.instance.addEventListener ("score_request_received", OnScoreListLoaded);
		GooglePlayConnection.instance.connect();
	}
	void OnScoreListLoaded() {
		// Caches the leaderboard for the game's key once a score list has arrived.
		loadedLeaderBoard = GooglePlayManager.instance.GetLeaderBoard (GameConstants.leaderBoardKey);
	}

	
	private void OnAuth() {
		Debug.Log ("Player Authed");
		if (pendingTask == "leaderboard")
			GooglePlayManager.instance.showLeaderBoardById (GameConstants.leaderBoardKey);
		else if (pendingTask == "achievements")
			GooglePlayManager.instance.showAchivmentsUI ();
		// The task is used once, so a later sign-in opens nothing.
		pendingTask = string.Empty;
	}

	void OnDestroy () {
		removeListeners ();
	}

	void removeListeners () {
		GooglePlayConnection.instance.removeEventListener("player_connected", OnAuth);
		GooglePlayConnection.instance.removeEventListener("player_disconnected", OnAuthFailed);
		GooglePlayManager.instance.removeEventListener ("score_request_received", OnScoreListLoaded);
	}
	
	private void OnAuthFailed() {
		Debug.Log ("Player auntification failed");
	}
}
