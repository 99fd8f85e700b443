using UnityEngine;

/// <summary>
/// A goalkeeper's state; Area_Script sends a keeper that leaves its area back to its origin.
/// </summary>
public class GoalKeeper_Script : MonoBehaviour {

	public enum GoalKeeper_State { RESTING, GO_ORIGIN }

	public GoalKeeper_State state;
}
