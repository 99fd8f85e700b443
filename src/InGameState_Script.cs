using UnityEngine;

/// <summary>
/// The match's state, score and clock, on the match camera. The match scene stops the menu music.
/// </summary>
public class InGameState_Script : MonoBehaviour {

	public enum InGameState {
		PLAYER_MOVE, PREPARE_TO_KICK_OFF, BREAK_TIME, CORNER_CHASING, CORNER_DOING,
		THROW_IN_CHASING, THROW_IN_DOING, GOAL_KICK, GOAL_KICK_RUNNING, GOAL_KICK_KICKING
	}

	public InGameState state;
	public GameObject candidateToThrowIn;
	public GameObject goalKeeper;
	public int score_local;
	public int score_visiting;
	public static float gameTime;

	void Start () {
		if (MenuMusicController.instance)
			MenuMusicController.instance.stop ();
	}

	/// <summary>
	/// Ends the half-time animation and opens the half-time summary.
	/// </summary>
	public void PlayHalfTimeAnimation () {
		GameConstants.isHalfTimeAnimationRunning = false;
		Instantiate (Resources.Load ("SubMenus/SummaryMenu"));
	}

	public void setupGameAfterHalfTime () {
		state = InGameState.PREPARE_TO_KICK_OFF;
	}
}
