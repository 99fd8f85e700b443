/// <summary>
/// The two scenes that the engine would load, in the prefab form that Engine.Build reads.
/// </summary>
public static class Scenes
{
	public const string MainMenuScene = @"
Main Camera #MainCamera : Camera
UI #UI : AdManager TwitterSharing
GooglePlayServices #GooglePlayServices : GooglePlayServicesManager GooglePlayServicesHandling
MenuMusic : MenuMusicController AudioSource
MenuManager : MenuManager
";

	/// <summary>
	/// Camera_Script's target and goalKeeper fields are named explicitly, so they take Ball and
	/// GoalKeeper. The indented names become children of MoreGamesSlidingMenu.
	/// </summary>
	public const string Football_Match = @"
Main Camera #MainCamera : Camera InGameState_Script Camera_Script target=Ball goalKeeper=GoalKeeper
Ball
GoalKeeper #GoalKeeper : GoalKeeper_Script Collider
GoalKeeper_Oponent #GoalKeeper_Oponent : GoalKeeper_Script Collider
Area : Area_Script
btnSkip : SkipMenuListener
MobileJoystick #MobileJoystick
UI #UI : AdManager TwitterSharing
MoreGamesSlidingMenu : MoreGamesSlidingMenuManager
  knobArrowSprite
  slidingBackground
  transparentBackgroudImage
  facebookButton
  rateUsButton
";

	/// <summary>
	/// The keys must match the names passed to Engine.LoadScene and Application.LoadLevel, such as
	/// the "Football_Match" that ControllerScript.LoadGamePlayScene loads.
	/// </summary>
	public static void Register()
	{
		Engine.scenes["MainMenuScene"] = MainMenuScene;
		Engine.scenes["Football_Match"] = Football_Match;
	}
}
