/*
 * Drives the menu screens through the shared GameTest helpers. Each test loads a scene or opens a
 * menu prefab, then sends the same message names the menu buttons send. It then checks visibility,
 * labels, saved PlayerPrefs values and the static state in MenuManager, GameModeManager,
 * GameConstants and ControllerScript. Tests read and write that static and saved state directly,
 * so each one depends on starting from a known state with default coins, no team and nothing
 * unlocked. Several tests reopen a menu after changing that state before checking what it shows.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void PlayOpensTeamSelectionWithoutATeamAndModeSelectionWithOne()
	{
		// Without a saved team, Play must lead to team selection. Team("Spain") then saves one,
		// and the scene is reloaded so the second Play starts from a fresh main menu.
		Load("MainMenuScene");
		Send("MainMenu", "PlayButtonClicked");
		Assert.True(Shown("TeamSelectMenu"));
		Assert.False(Shown("MainMenu"));
		Team("Spain");
		Load("MainMenuScene");
		Send("MainMenu", "PlayButtonClicked");
		Assert.True(Shown("SelectionMenu"));
		// state and previousState are static, so they carry over between screens; previousState is
		// what back buttons consult, as the SETTING_MENU case further down shows.
		Assert.Equal(MenuManager.MenuState.SELECTION_MENU, MenuManager.state);
		Assert.Equal(MenuManager.MenuState.MAIN_MENU, MenuManager.previousState);
	}

	[Fact]
	public void MainMenuButtonsReachTheirScreensAndServices()
	{
		Load("MainMenuScene");
		Send("MainMenu", "RateUsButtonClicked");
		// Rate Us both records the rating in saved state and opens the rating URL, so each effect
		// is checked separately.
		Assert.True(ControllerScript.hasUserRatedApp());
		Assert.True(Printed("OpenURL " + GameConstants.ratepopubUrl));
		Send("MainMenu", "FacebookButtonClicked");
		Assert.True(Printed("OpenURL " + GameConstants.facebookPageUrl));
		Send("MainMenu", "MoreGamesButtonClicked");
		Assert.True(Printed("AdManager: OnMoreGames"));
		// The More Games dialog text is only expected after Escape is pressed and one frame has
		// run, not at the button click itself.
		Engine.PressKey(KeyCode.Escape);
		Frames(1);
		Assert.True(Printed("AndroidDialog: More Games"));
		Send("MainMenu", "SettingsButtonClicked");
		Assert.True(Shown("SettingsMenu"));
		Send("MainMenu", "openPlayersAchievementMenu");
		Assert.True(Shown("PlayerAchievementsMenu"));
		Assert.False(Shown("MainMenu"));
		// Opening achievements hides the main menu, so the scene is reloaded before the stadium
		// button is tried on a fresh main menu.
		Load("MainMenuScene");
		Send("MainMenu", "openStadiumSelectionMenu");
		Assert.True(Shown("StadiumSelectMenu"));
		Assert.Equal(MenuManager.MenuState.STADIUM_SELECTION_MENU, MenuManager.state);
	}

	[Fact]
	public void HeaderHidesTheFlagWithoutATeamAndShowsCoinsLevelAndAchievements()
	{
		// The first header is built with no team saved, checked and destroyed, so the second Open
		// builds its header from the new state instead of leaving two copies alive.
		var first = Open("Menus/MainMenu");
		Assert.False(Shown("teamFlag"));
		Object.Destroy(first);
		Team("Spain");
		// For these inputs the expected labels are: 250 coins shown as is, 12 wins shown as level
		// 3, and two unlocked achievements out of ten shown as "2 of 10".
		PlayerPrefs.SetInt("coins", 250);
		PlayerPrefs.SetInt("matchesWon", 12);
		AchievementManager.UnlockAchievement(AchievementManager.AchievementNames.WINKNOCKOUT);
		AchievementManager.UnlockAchievement(AchievementManager.AchievementNames.MAKE7GOALS);
		Open("Menus/MainMenu");
		Assert.Equal("Spain", Sprite("teamFlag"));
		Assert.Equal("250", Text("coinsLabel"));
		Assert.Equal("3", Text("levelLabel"));
		Assert.Equal("2 of 10", Text("achievementsLabel"));
	}

	[Fact]
	public void FirstRunTakesTheFirstTeamAndArrowsWrapBothWays()
	{
		// The arrows reveal the team order. Germany is first on a fresh run, Up from it wraps to
		// Australia at the end, and Down wraps back to Germany, so Down steps forward and Up steps
		// back.
		Open("Menus/TeamSelectMenu");
		Assert.Equal("Germany", Sprite("team1Logo"));
		Send("UpArrow_1", "OnClick");
		Assert.Equal("Australia", Sprite("team1Logo"));
		Send("DownArrow_1", "OnClick");
		Assert.Equal("Germany", Sprite("team1Logo"));
		Send("TeamSelectMenu", "nextButtonClicked");
		Assert.Equal("Germany", PlayerPrefs.GetString("mySelectedTeam"));
		Assert.True(Shown("SelectionMenu"));
	}

	[Fact]
	public void ChangingTheTeamAsksThenSavesItAndResetsKnockoutAndTournament()
	{
		Team("Spain");
		GameConstants.knockoutMatchNumber = 2;
		GameConstants.SaveKnockoutStaticVariablesValue();
		GameConstants.tournamentMatchNumber = 3;
		GameConstants.SavetournamentStaticVariablesValue();
		// With Spain saved, the carousel starts on Spain, and one Down step shows Italy, the next
		// team in the list.
		Open("Menus/TeamSelectMenu");
		Send("DownArrow_1", "OnClick");
		Assert.Equal("Italy", Sprite("team1Logo"));
		// The slider flag jumps straight to Brazil, but closing the confirm dialog must leave both
		// the saved team and the knockout progress of 2 untouched.
		Send("TeamSelectMenu", "sliderFlagButtonClicked", Find("Brazil"));
		Send("TeamSelectMenu", "nextButtonClicked");
		Send("AlertDialog", "closeButtonClicked");
		Assert.Equal("Spain", GameConstants.mySelectedTeam);
		Assert.Equal(2, PlayerPrefs.GetInt("knockoutMatchNumber"));
		Open("Menus/TeamSelectMenu");
		Send("TeamSelectMenu", "sliderFlagButtonClicked", Find("Brazil"));
		// From Brazil, Down shows Argentina and Up returns to Brazil, so Brazil is still the
		// chosen team when Next is pressed.
		Send("DownArrow_1", "OnClick");
		Assert.Equal("Argentina", Sprite("team1Logo"));
		Send("UpArrow_1", "OnClick");
		Assert.Equal("Brazil", Text("teamName"));
		Send("TeamSelectMenu", "nextButtonClicked");
		// The new team is only saved on confirm; until then PlayerPrefs still holds Spain.
		Assert.Equal("Spain", PlayerPrefs.GetString("mySelectedTeam"));
		Send("AlertDialog", "confirmButtonClicked");
		Assert.Equal("Brazil", PlayerPrefs.GetString("mySelectedTeam"));
		// Confirming a different team clears knockout and tournament progress, from 2 and 3 down
		// to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("knockoutMatchNumber"));
		Assert.Equal(0, PlayerPrefs.GetInt("tournamentMatchNumber"));
		Assert.True(Shown("SelectionMenu"));
		// With previousState set to SETTING_MENU, Back reopens settings over the main menu instead
		// of going to mode selection.
		MenuManager.previousState = MenuManager.MenuState.SETTING_MENU;
		Open("Menus/TeamSelectMenu");
		Send("TeamSelectMenu", "backButtonClicked", 1);
		Assert.True(Shown("SettingsMenu") && Shown("MainMenu"));
		Assert.False(Shown("TeamSelectMenu"));
	}

	[Fact]
	public void KnockoutIsBoughtOnceAfterACancelledDialog()
	{
		// With 500 coins, the knockout price of 200 leaves 300. Cancelling the first dialog must
		// not charge anything, so the later confirm is the only purchase.
		PlayerPrefs.SetInt("coins", 500);
		Open("Menus/SelectionMenu");
		Send("SelectionMenu", "OpenKnockout");
		Assert.Equal("Unlock KNOCKOUT MODE for 200 coins", Text("descriptionLabel"));
		Send("AlertDialog", "closeButtonClicked");
		Assert.False(Shown("AlertDialog"));
		Send("SelectionMenu", "OpenKnockout");
		Send("AlertDialog", "confirmButtonClicked");
		Assert.Equal(300, GameConstants.getCoins());
		Assert.True(GameConstants.isKnockoutUnlocked());
		// One confirmed purchase unlocks knockout and its achievement, shows the achievement
		// dialog, sets the mode to KNOCKOUT and opens its levels screen.
		Assert.True(AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.UNLOCKKNOCKOUT));
		Assert.True(Shown("AchievementDialog"));
		Assert.True(Shown("KnockoutLevelsMenu"));
		Assert.Equal(GameModeManager.GameMode.KNOCKOUT, GameModeManager.mode);
	}

	[Fact]
	public void TournamentNeedsItsCoinsAndGrantsItsAchievementOnlyOnce()
	{
		// 499 is one coin short of the 500 tournament price, so the coins alert appears instead of
		// the purchase dialog.
		PlayerPrefs.SetInt("coins", 499);
		Open("Menus/SelectionMenu");
		Send("SelectionMenu", "Opentournament");
		Assert.Equal("You need 500 coins to unlock Tournament Mode", Text("messageLabel"));
		Send("CoinsAlertDialog", "closeButtonClicked");
		// The achievement is unlocked in advance, so buying with 800 coins (leaving 300) must not
		// show the achievement dialog again.
		AchievementManager.UnlockAchievement(AchievementManager.AchievementNames.UNLOCKTOURNAMENT);
		PlayerPrefs.SetInt("coins", 800);
		Send("SelectionMenu", "Opentournament");
		Send("AlertDialog", "confirmButtonClicked");
		Assert.Equal(300, GameConstants.getCoins());
		Assert.True(GameConstants.isTournamentUnlock());
		Assert.Null(Find("AchievementDialog"));
		Assert.True(Shown("TournamentLevelsMenu"));
	}

	[Fact]
	public void ModeSelectionOpensQuickMatchUnlockedKnockoutTrainingAndGoesBack()
	{
		Open("Menus/SelectionMenu");
		Send("SelectionMenu", "OpenQucikGame");
		Assert.True(Shown("StadiumSelectMenu"));
		Assert.Equal(GameModeManager.GameMode.QUICK_MATCH, GameModeManager.mode);
		// Unlocking through GameConstants without paying is enough for the reopened menu to drop
		// its lock icon and go straight to the levels screen.
		GameConstants.unlockKnockout();
		Open("Menus/SelectionMenu");
		Assert.Null(Find("lockIconKnockoutGameObject"));
		Send("SelectionMenu", "OpenKnockout");
		Assert.True(Shown("KnockoutLevelsMenu"));
		Open("Menus/SelectionMenu");
		Send("SelectionMenu", "BackButtonClicked");
		Assert.True(Shown("MainMenu"));
		Open("Menus/SelectionMenu");
		Send("SelectionMenu", "OpenTraningMatch");
		// Training skips stadium and opponent choice and loads the match scene at once.
		Assert.Equal("Football_Match", Application.loadedLevelName);
		Assert.Equal(GameModeManager.GameMode.TRAINING, GameModeManager.mode);
	}

	[Fact]
	public void AContinentFillsTheCountryButtonsAndACountryBecomesTheOpponent()
	{
		Open("Menus/MapSelectionMenu");
		// Button five lists a single country, Japan. Button one lists four, each using its own
		// name as pressed sprite, and pressing one makes it team2 and starts the match.
		Send("MapSelectionMenu", "fiveButtonClicked");
		Assert.Equal(1, Find("countryButtonsParent").transform.childCount);
		Assert.Equal("Japan", Sprite("Japan"));
		Send("CountrySelectionMenu", "backButtonClicked");
		Send("MapSelectionMenu", "oneButtonClicked");
		Assert.Equal(4, Find("countryButtonsParent").transform.childCount);
		Assert.Equal("Italy", Find("Italy").GetComponent<UIButton>().pressedSprite);
		Send("Spain", "OnClick");
		Assert.Equal("Spain", ControllerScript.team2);
		Assert.Equal("Football_Match", Application.loadedLevelName);
	}

	[Fact]
	public void ALockedStadiumIsBoughtWithExactlyItsPrice()
	{
		// 299 coins is one short of the 300 price, while 300 is exactly enough and leaves 0, so an
		// exact balance must be accepted.
		PlayerPrefs.SetInt("coins", 299);
		Open("Menus/StadiumSelectMenu");
		Send("StadiumSelectMenu", "stadiumTwoButtonClicked");
		Assert.Equal("You need 300 coins to unlock RED BRICKS", Text("messageLabel"));
		PlayerPrefs.SetInt("coins", 300);
		Send("StadiumSelectMenu", "stadiumTwoButtonClicked");
		Send("AlertDialog", "confirmButtonClicked");
		Assert.Equal(0, GameConstants.getCoins());
		Assert.True(ControllerScript.isStadiumUnlock("stadium2"));
		Assert.Equal(2, ControllerScript.getCurrentSelectedStadium());
		Assert.True(Shown("VersusMenu"));
		Assert.False(Shown("StadiumSelectMenu"));
	}

	[Fact]
	public void CancellingAStadiumKeepsTheMenuAndALaterConfirmBuysTheStadiumAsked()
	{
		// The second confirm must buy stadium 3, not the cancelled stadium 2; 500 coins ending at
		// 0 means stadium 3 costs the full 500.
		PlayerPrefs.SetInt("coins", 500);
		Open("Menus/StadiumSelectMenu");
		Send("StadiumSelectMenu", "stadiumTwoButtonClicked");
		Send("AlertDialog", "closeButtonClicked");
		Assert.True(Shown("StadiumSelectMenu"));
		Send("StadiumSelectMenu", "stadiumThreeButtonClicked");
		Send("AlertDialog", "confirmButtonClicked");
		Assert.True(ControllerScript.isStadiumUnlock("stadium3"));
		Assert.False(ControllerScript.isStadiumUnlock("stadium2"));
		Assert.Equal(0, GameConstants.getCoins());
	}

	[Fact]
	public void StadiumOneGoesToVersusAndBackFollowsTheMode()
	{
		Open("Menus/StadiumSelectMenu");
		Send("StadiumSelectMenu", "stadiumOneButtonClicked");
		Assert.True(Shown("VersusMenu"));
		// Back from stadium selection follows GameModeManager.mode; in KNOCKOUT it returns to the
		// knockout levels.
		GameModeManager.mode = GameModeManager.GameMode.KNOCKOUT;
		Open("Menus/StadiumSelectMenu");
		Send("StadiumSelectMenu", "backButtonClicked");
		Assert.True(Shown("KnockoutLevelsMenu"));
		Assert.False(Shown("StadiumSelectMenu"));
	}

	[Fact]
	public void VersusDrawsAnotherTeamAndKeepsTheTimeFactorWithinOneToFive()
	{
		Team("Spain");
		// The opponent is drawn when the versus menu opens, so twenty openings give repeated
		// chances to catch a draw of the player's own team.
		for (int i = 0; i < 20; i++)
		{
			Object.Destroy(Open("Menus/VersusMenu"));
			Assert.NotEqual("Spain", ControllerScript.team2);
		}
		Open("Menus/VersusMenu");
		Assert.Equal(ControllerScript.team2, Sprite("team2Flag"));
		// Six clicks each way overshoot the range, so the factor must stop at 5 going right and at
		// 1 going left, with the label matching the saved factor.
		for (int i = 0; i < 6; i++) Send("VersusMenu", "RightArrowClick");
		Assert.Equal("5", Text("time"));
		Assert.Equal(5, ControllerScript.getGamePlayTimeFactor());
		for (int i = 0; i < 6; i++) Send("VersusMenu", "LeftArrowClick");
		Assert.Equal("1", Text("time"));
		Assert.Equal(1, ControllerScript.getGamePlayTimeFactor());
	}

	[Fact]
	public void AchievementsShowTicksCountsAndTheWinBarRisingToItsPercentage()
	{
		// 3 wins out of 8 matches is 0.375, so after 80 frames of animation the bar must have
		// settled between 0.374 and 0.381.
		PlayerPrefs.SetInt("matchesPlayed", 8);
		PlayerPrefs.SetInt("matchesWon", 3);
		PlayerPrefs.SetInt("coins", 1000);
		AchievementManager.UnlockAchievement(AchievementManager.AchievementNames.UNLOCKKNOCKOUT);
		var menu = Open("Menus/PlayerAchievementsMenu").GetComponent<AchievementsMenuListener>();
		Assert.Equal(new[] { "IconTick", "IconCross" }, menu.achievementsStatusArrary.Take(2).Select(s => s.spriteName));
		Assert.Equal("IconTick", menu.achievementsStatusArrary[9].spriteName);
		Assert.Equal("2 of 10", Text("achievementsLabel"));
		Assert.Equal("8", Text("totalMatchesPlayed"));
		Assert.Equal("3", Text("totalMatchesWon"));
		Assert.False(Shown("btnNext"));
		Frames(80);
		Assert.InRange(menu.progressSlider.value, 0.374f, 0.381f);
		Assert.Null(menu.GetComponent<AudioSource>());
		Send("PlayerAchievementsMenu", "backButtonClicked");
		Assert.True(Shown("MainMenu"));
		// The menu is opened a second time with 1000 coins, and the coins achievement's unlock
		// message must still appear only once across both openings.
		Open("Menus/PlayerAchievementsMenu");
		Assert.Equal(1, Count("Unlock:EarnCoins"));
	}

	[Fact]
	public void SettingsKeepTheTogglesAndResetOnlyOnConfirm()
	{
		Load("MainMenuScene");
		var music = MenuMusicController.instance.GetComponent<AudioSource>();
		Open("SubMenus/SettingsMenu");
		// The first MusicStatus press turns sound off and stops the menu music; the second turns
		// both back on.
		Send("SettingsMenu", "MusicStatus");
		Assert.Equal("BtnOff", Sprite("musicStatus"));
		Assert.False(ControllerScript.isSoundOn() || music.isPlaying);
		Send("SettingsMenu", "MusicStatus");
		Assert.True(ControllerScript.isSoundOn() && music.isPlaying);
		Send("SettingsMenu", "facebookShareStatus");
		Assert.False(ControllerScript.isFacebookSharingEnabled());
		PlayerPrefs.SetInt("knockoutMatchNumber", 2);
		Send("SettingsMenu", "ResetKnockout");
		// Progress resets only on confirm: closing the dialog keeps knockout at 2, while
		// confirming sets it to 0.
		Send("AlertDialog", "closeButtonClicked");
		Assert.Equal(2, PlayerPrefs.GetInt("knockoutMatchNumber"));
		Send("SettingsMenu", "ResetKnockout");
		Send("AlertDialog", "confirmButtonClicked");
		Assert.Equal(0, PlayerPrefs.GetInt("knockoutMatchNumber"));
		Send("SettingsMenu", "OpenTutorial");
		Assert.True(Shown("TutorialMenu"));
		Send("SettingsMenu", "ChangeTeam");
		Assert.True(Shown("TeamSelectMenu"));
		Assert.False(Shown("MainMenu") || Shown("SettingsMenu"));
		PlayerPrefs.SetInt("tournamentMatchNumber", 3);
		PlayerPrefs.SetInt("coins", 500);
		Open("SubMenus/SettingsMenu");
		Send("SettingsMenu", "ResetTournament");
		// The tournament reset dialog is left unanswered and settings closed, so tournament
		// progress must still be 3 after the later knockout purchase.
		Send("SettingsMenu", "CloseDialog");
		Assert.False(Shown("SettingsMenu"));
		Open("Menus/SelectionMenu");
		Send("SelectionMenu", "OpenKnockout");
		// The confirm goes to the last AlertDialog clone in Engine.Alive, and three frames run
		// before the levels screen is checked.
		Engine.Alive.Last(o => o.name == "AlertDialog(Clone)").SendMessage("confirmButtonClicked");
		Frames(3);
		Assert.True(Shown("KnockoutLevelsMenu"));
		Assert.Equal(3, PlayerPrefs.GetInt("tournamentMatchNumber"));
	}

	[Fact]
	public void MenuMusicIsOneInstanceThatPlaysOnceAndOnlyWithSound()
	{
		// Loading the scene twice must leave one music controller, one "Play Sound" message and no
		// loading menu.
		Load("MainMenuScene");
		Load("MainMenuScene");
		Assert.Single(Engine.Alive, o => o.GetComponent<MenuMusicController>() != null);
		Assert.Null(Find("LoadingMenu"));
		Assert.Equal(1, Count("Play Sound"));
		// Music stops in the match scene, and with sound off in PlayerPrefs a direct play() call
		// prints nothing more.
		Load("Football_Match");
		Assert.False(MenuMusicController.instance.GetComponent<AudioSource>().isPlaying);
		PlayerPrefs.SetInt("sound", 0);
		MenuMusicController.instance.play();
		Assert.Equal(1, Count("Play Sound"));
	}

	[Fact]
	public void MoreGamesPanelPausesTheGameAndShowsItsButtonsWhenTheSlideEnds()
	{
		Load("Football_Match");
		// Opening the panel sets time scale to 0 and hides the joystick. Its buttons appear only
		// once the slide ends, which 40 frames cover, and closing restores time scale 1 and hides
		// them again.
		Send("MoreGamesSlidingMenu", "knobArrowButtonClicked");
		Assert.Equal(0, Time.timeScale);
		Assert.False(Shown("MobileJoystick") || Shown("facebookButton"));
		Frames(40);
		Assert.True(Shown("facebookButton") && Shown("rateUsButton"));
		Send("MoreGamesSlidingMenu", "rateusButtonClicked");
		Assert.True(ControllerScript.hasUserRatedApp());
		Send("MoreGamesSlidingMenu", "knobArrowButtonClicked");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("MobileJoystick"));
		Assert.False(Shown("facebookButton") || Shown("rateUsButton"));
	}

	[Fact]
	public void VictoryNamesTheModeWon()
	{
		// The title follows the current mode, so the mode is set before each Open and the first
		// menu is destroyed before the second.
		GameModeManager.mode = GameModeManager.GameMode.KNOCKOUT;
		Open("Menus/VictoryMenu");
		Assert.Equal("KNOCKOUT WON", Text("text"));
		Send("VictoryMenu", "Destroy");
		GameModeManager.mode = GameModeManager.GameMode.TOURNAMENT;
		Open("Menus/VictoryMenu");
		Assert.Equal("TOURNAMENT WON", Text("text"));
	}
}
