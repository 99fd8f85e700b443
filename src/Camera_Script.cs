/*
 * Moves the match camera each frame according to the InGameState_Script state on the same object.
 * In open play and break time it eases toward the target plus targetOffsetPos. For corners and
 * throw-ins it jumps behind candidateToThrowIn, and for goal kicks behind goalKeeper, always
 * looking at target. The checks run in order, so a later matching block overrides an earlier one.
 */
using UnityEngine;

public class Camera_Script : MonoBehaviour {

	public Transform target;
	public Vector3   	targetOffsetPos;
    
	private Vector3 oldPos;

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// LateUpdate runs after every Update, so the target has already moved this frame when the
	/// camera follows it.
	/// </summary>
	void LateUpdate () {

		if (this.GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.PLAYER_MOVE ||
			this.GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.GOAL_KICK_RUNNING ||
			this.GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.GOAL_KICK_KICKING ||
			this.GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.PREPARE_TO_KICK_OFF) {

			oldPos = this.transform.position;
			
			Vector3 newPos =  new Vector3(target.position.x + targetOffsetPos.x,target.position.y + targetOffsetPos.y,target.position.z + targetOffsetPos.z);

			// Each frame closes 7% of the remaining gap, so the easing speed follows the frame
			// rate: from x 0 toward x 10 the camera reaches 0.7, then 1.351.
			float newPosX = Mathf.Lerp(oldPos.x ,newPos.x ,0.07f);
			float newPosY = Mathf.Lerp(oldPos.y ,newPos.y ,0.07f);
			float newPosZ = Mathf.Lerp(oldPos.z ,newPos.z ,0.07f);
			this.transform.position = new Vector3(newPosX,newPosY,newPosZ);
			
			this.transform.LookAt(target);
		}

		if (this.GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.BREAK_TIME) {
			
			oldPos = this.transform.position;
			
			Vector3 newPos =  new Vector3(target.position.x + targetOffsetPos.x,target.position.y + targetOffsetPos.y,target.position.z + targetOffsetPos.z);
			
			float newPosX = Mathf.Lerp(oldPos.x ,newPos.x ,0.07f);
			float newPosY = Mathf.Lerp(oldPos.y ,newPos.y ,0.07f);
			float newPosZ = Mathf.Lerp(oldPos.z ,newPos.z ,0.07f);
			this.transform.position = new Vector3(newPosX,newPosY,newPosZ);
			
			this.transform.LookAt(target);
		}

		if (this.GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.CORNER_CHASING ||
			this.GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.CORNER_DOING){

			GameObject targetGO = this.GetComponent<InGameState_Script>().candidateToThrowIn;
			if(targetGO){
				// Placed 15 units behind and 3 above the corner taker with no easing; with no
				// candidate the camera keeps its last position.
				this.transform.position = targetGO.transform.position - targetGO.transform.forward * 15 + targetGO.transform.up * 3 ;
				this.transform.LookAt(target);
			}
		}
		
		if (this.GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.THROW_IN_CHASING ||
			this.GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.THROW_IN_DOING){
			
			GameObject targetGO = this.GetComponent<InGameState_Script>().candidateToThrowIn;
			if(targetGO){
				// Throw-ins use a closer framing, 10 units back and 5 up.
				this.transform.position = targetGO.transform.position - targetGO.transform.forward * 10 + targetGO.transform.up * 5 ;
				this.transform.LookAt(target);
			}
		}

		// GOAL_KICK_RUNNING and GOAL_KICK_KICKING also matched the first block, so whenever a
		// goalkeeper exists this placement replaces the eased one.
		if (this.GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.GOAL_KICK_RUNNING ||
			this.GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.GOAL_KICK ||
			this.GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.GOAL_KICK_KICKING){
			
			GameObject targetGO = this.GetComponent<InGameState_Script>().goalKeeper;
			if(targetGO){
				// Placed 15 units behind and 6 above the goalkeeper.
				this.transform.position = targetGO.transform.position - targetGO.transform.forward * 15 + targetGO.transform.up * 6 ;
				this.transform.LookAt(target);
			}
		}
	}
}
