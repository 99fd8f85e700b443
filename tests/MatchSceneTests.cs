using UnityEngine;
using Xunit;

public class MatchSceneTests : GameTest
{
	[Fact]
	public void CameraEasesSevenPercentOfTheGapAFrameInOpenPlay()
	{
		Load("Football_Match");
		var camera = Camera.main.transform;
		camera.position = new Vector3(0, 0, 0);
		Find("Ball").transform.position = new Vector3(10, 0, 0);
		Engine.Frame();
		Assert.Equal(0.7f, camera.position.x, 4);
		Engine.Frame();
		Assert.Equal(1.351f, camera.position.x, 4);
	}

	[Fact]
	public void CameraStandsBehindAndAboveTheCornerTaker()
	{
		Load("Football_Match");
		var state = Camera.main.GetComponent<InGameState_Script>();
		var taker = new GameObject("Taker");
		taker.transform.position = new Vector3(5, 0, 5);
		state.candidateToThrowIn = taker;
		state.state = InGameState_Script.InGameState.CORNER_DOING;
		Engine.Frame();
		var at = Camera.main.transform.position;
		Assert.Equal(5f, at.x, 4);
		Assert.Equal(3f, at.y, 4);
		Assert.Equal(-10f, at.z, 4);
	}

	[Fact]
	public void AreaSendsEitherKeeperThatLeavesItBackAndLeavesOthersAlone()
	{
		Load("Football_Match");
		Send("Area", "OnTriggerExit", Find("Ball"));
		Assert.Equal(GoalKeeper_Script.GoalKeeper_State.RESTING, Find("GoalKeeper").GetComponent<GoalKeeper_Script>().state);
		foreach (string keeper in new[] { "GoalKeeper", "GoalKeeper_Oponent" })
		{
			Send("Area", "OnTriggerExit", Find(keeper));
			Assert.Equal(GoalKeeper_Script.GoalKeeper_State.GO_ORIGIN, Find(keeper).GetComponent<GoalKeeper_Script>().state);
		}
	}
}
