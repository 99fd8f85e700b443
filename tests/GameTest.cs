using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, empty PlayerPrefs and the scripts' static state reset.
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset();
		Scenes.Register();
		GameConstants.loadMySelectedTeam();
		GameConstants.LoadKnockoutStaticVariablesValue();
		GameConstants.LoadtournamentStaticVariablesValue();
		ControllerScript.team2 = ControllerScript.winningTeam = string.Empty;
		ControllerScript.matchDraw = false;
		MenuManager.state = MenuManager.previousState = MenuManager.MenuState.MAIN_MENU;
		GameModeManager.mode = GameModeManager.GameMode.QUICK_MATCH;
		GameConstants.isHalfTimeAnimationRunning = false;
		InGameState_Script.gameTime = 0;
		GameConstants.signupGooglePlayServices = 1;
	}

	protected static GameObject Open(string path)
	{
		var opened = (GameObject)Object.Instantiate(Resources.Load(path));
		Engine.Frame();
		return opened;
	}

	protected static void Load(string scene)
	{
		Engine.LoadScene(scene);
		Frames(2);
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Frame();
	}

	// A button press: the message, its frame, and two more for a scene it loads and what opens there.
	protected static void Send(string name, string method, object arg = null)
	{
		Engine.Find(name).SendMessage(method, arg);
		Frames(3);
	}

	protected static GameObject Find(string name) { return Engine.Find(name); }
	protected static bool Shown(string name) { return Engine.Find(name) is GameObject o && o.activeInHierarchy; }
	protected static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }
	protected static string Sprite(string name) { return Find(name).GetComponent<UISprite>().spriteName; }
	protected static bool Printed(string text) { return Engine.output.Any(l => l.Contains(text)); }
	protected static int Count(string text) { return Engine.output.Count(l => l.Contains(text)); }

	protected static void Team(string team)
	{
		GameConstants.mySelectedTeam = team;
		GameConstants.saveMySelectedTeam();
	}

	// What the absent match leaves behind: the scene, the score and the winner.
	protected static InGameState_Script Match(int local, int visiting, string opponent = "Brazil")
	{
		Load("Football_Match");
		var state = Camera.main.GetComponent<InGameState_Script>();
		state.score_local = local;
		state.score_visiting = visiting;
		ControllerScript.team2 = opponent;
		ControllerScript.matchDraw = local == visiting;
		ControllerScript.winningTeam = local > visiting ? GameConstants.mySelectedTeam : local < visiting ? opponent : string.Empty;
		return state;
	}
}
