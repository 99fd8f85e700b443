/*
 * Checks the platform services around the menus: Google Play sign-in and leaderboards, the debug
 * panel buttons, analytics, sharing, URL buttons and billing. Tests drive them through menu
 * messages or by pressing labelled on-screen buttons, then match the printed log lines. Some tests
 * reset GooglePlayConnection.state to force a fresh sign-in.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
	/// <summary>
	/// One frame is advanced after the press so the button's handler has run before the test checks
	/// its output.
	/// </summary>
	static void Press(string label)
	{
		Engine.PressButton(label);
		Frames(1);
	}

	[Fact]
	public void SignInHappensAtStartOnlyWhenAskedFor()
	{
		// signupGooglePlayServices decides whether loading the main menu signs in by itself: 0
		// leaves the connection down, while 1 connects and authenticates.
		GameConstants.signupGooglePlayServices = 0;
		Load("MainMenuScene");
		Assert.False(GooglePlayConnection.CheckState());
		GameConstants.signupGooglePlayServices = 1;
		Load("MainMenuScene");
		Assert.True(GooglePlayConnection.CheckState());
		Assert.True(Printed("Player Authed"));
	}

	[Fact]
	public void ALeaderboardOrAchievementsRequestSignsInThenOpensThatScreen()
	{
		GameConstants.signupGooglePlayServices = 0;
		Load("MainMenuScene");
		PlayerPrefs.SetInt("coins", 250);
		// Asking for the leaderboard while signed out must sign in first and then show it, without
		// touching the 250 coins.
		Send("MainMenu", "LeaderboardButtonClicked");
		Assert.Equal(250, GameConstants.getCoins());
		Assert.True(GooglePlayConnection.CheckState());
		Assert.Equal(1, Count("show leaderboard " + GameConstants.leaderBoardKey));
		// The state is set back to disconnected before each request so that every request goes
		// through sign-in; the count of 2 shows the second request also reached the board.
		GooglePlayConnection.state = GPConnectionState.STATE_DISCONNECTED;
		Open("SubMenus/SettingsMenu");
		Send("SettingsMenu", "OpenLeaderboard");
		Assert.Equal(2, Count("show leaderboard " + GameConstants.leaderBoardKey));
		GooglePlayConnection.state = GPConnectionState.STATE_DISCONNECTED;
		Press("Achievments");
		Assert.True(Printed("GooglePlayManager: show achievements"));
	}

	[Fact]
	public void TheLeaderboardIsKeptWhenAScoreListArrives()
	{
		Load("MainMenuScene");
		var manager = Find("GooglePlayServices").GetComponent<GooglePlayServicesManager>();
		// loadedLeaderBoard is private, so it is read by reflection. It stays null until a score
		// submission arrives, then holds the same object the manager returns for that key.
		var kept = typeof(GooglePlayServicesManager).GetField("loadedLeaderBoard", BindingFlags.NonPublic | BindingFlags.Instance);
		Assert.Null(kept.GetValue(manager));
		Press("Submit Score");
		Assert.True(Printed("submit score 60 to " + GameConstants.leaderBoardKey));
		Assert.Same(GooglePlayManager.instance.GetLeaderBoard(GameConstants.leaderBoardKey), kept.GetValue(manager));
		Assert.NotNull(kept.GetValue(manager));
	}

	[Fact]
	public void EachDebugPanelButtonReachesItsService()
	{
		Load("MainMenuScene");
		Press("Leaderboard");
		Assert.True(Printed("GooglePlayManager: show leaderboard " + GameConstants.leaderBoardKey));
		Press("Achievments");
		Assert.True(Printed("GooglePlayManager: show achievements"));
		Press("In app");
		Assert.True(Printed("purchase " + GameConstants.INAPPKEY_REMOVEADS + ": not paid"));
		Press("Local Notificatoins");
		// 86400 seconds is one day, the delay for the come-back notification built from the first
		// message.
		Assert.True(Printed("in 86400 s: " + GameConstants.comeBackTitle + " / " + GameConstants.comeBackMessages[0]));
		Press("Rate Us Dialog");
		Assert.True(Printed("AndroidRateUsPopUp: " + GameConstants.ratepopubTitle));
		// Labels are matched exactly, including their leading and trailing spaces.
		Press(" Dialog");
		Assert.True(Printed("AndroidDialog: " + GameConstants.ratepopubTitle));
		Press("Create Google Plus Button ");
		Assert.True(Printed("Google Plus button for https://play.google.com/"));
		Press("Open Facebook");
		Assert.True(Printed("OpenURL " + GameConstants.facebookPageUrl));
	}

	[Fact]
	public void AnalyticsStartsTrackingOnceAndForwardsScreensAndTheMenusEvents()
	{
		Load("MainMenuScene");
		Send("MainMenu", "SettingsButtonClicked");
		Send("MainMenu", "MoreGamesButtonClicked");
		// Two menu events must start tracking only once; each event is logged as category, action,
		// a menu label and the value 100.
		Assert.Equal(1, Count("Analytics: start tracking"));
		Assert.True(Printed("Analytics: event Category/Action/mainmenu:settings/100"));
		Assert.True(Printed("Analytics: event Category/Action/mainmenu:moregames/100"));
		GoogleUIAnalytics.instance.LogScreen("MainMenu");
		Assert.True(Printed("Analytics: view MainMenu"));
		GoogleUIAnalytics.instance.PurchaseTackingExample();
		Assert.True(Printed("Analytics: transaction 0_123456") && Printed("Analytics: item 0_123456"));
	}

	[Fact]
	public void TheShareDialogHandsTwitterToTheUiAndCloses()
	{
		Load("MainMenuScene");
		Open("SubMenus/SharingDialog");
		Send("SharingDialog", "ShareOnTwitter");
		Assert.True(Printed("TwitterSharing: share status"));
		Send("SharingDialog", "Close");
		Assert.Null(Find("SharingDialog"));
	}

	[Fact]
	public void AnOpenUrlButtonOpensItsAddress()
	{
		// The component is added to a bare GameObject so no menu prefab is needed; its OnClick
		// opens whatever androidURL holds.
		new GameObject("Link").AddComponent<OpenUrlOnButtonClick>().androidURL = "https://example.org/game";
		Send("Link", "OnClick");
		Assert.True(Printed("OpenURL https://example.org/game"));
	}

	[Fact]
	public void BillingAnswersUnpaidAndOnlyAPaidPurchaseUnlocksTheStadium()
	{
		Open("SubMenus/SettingsMenu");
		// Without a paid purchase, billing answers unpaid: restore finds nothing, and a purchase
		// leaves stadium 2 locked with the menu still shown.
		Send("SettingsMenu", "RestorePurchases");
		Assert.True(Printed("GameBillingManager: restore, nothing bought"));
		Open("Menus/StadiumSelectMenu");
		GameBillingManager.purchase(GameConstants.INAPPKEY_RED_BRICKS_STADIUM);
		Frames(2);
		Assert.False(ControllerScript.isStadiumUnlock("stadium2"));
		Assert.True(Shown("StadiumSelectMenu"));
		// Only after paid is set does the same purchase unlock stadium 2, select it and move on to
		// the versus screen.
		GameBillingManager.paid = true;
		GameBillingManager.purchase(GameConstants.INAPPKEY_RED_BRICKS_STADIUM);
		Frames(2);
		Assert.True(ControllerScript.isStadiumUnlock("stadium2"));
		Assert.Equal(2, ControllerScript.getCurrentSelectedStadium());
		Assert.True(Shown("VersusMenu"));
	}
}
