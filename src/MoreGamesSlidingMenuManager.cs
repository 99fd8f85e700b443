/*
 * Drives a slide-out panel whose knob toggles it open and closed. Opening sets Time.timeScale to 0
 * and closing sets it back to 1, so every tween here passes ignoretimescale and keeps moving while
 * the game is paused. Opening slides the panel in, turns the knob arrow to 180 degrees and shows
 * the background blocker. In the Football_Match scene it also hides the mobile joystick. The
 * Facebook and rate buttons appear only when the slide finishes, through the oncomplete callback.
 * Awake runs the close path, so each scene starts with the panel heading to its hidden position
 * and time running.
 */
using UnityEngine;

public class MoreGamesSlidingMenuManager : MonoBehaviour {
	public UISprite knobArrowSprite;
	public GameObject slidingBackground;
	public GameObject transparentBackgroudImage;
	public GameObject facebookButton;
	public GameObject rateUsButton;

	private bool isMenuOpen;
	private GameObject joystick;


	// Use this for initialization
	void Awake () {
		Debug.Log("--->>> " + Application.loadedLevelName);
		// The joystick is looked up only in the Football_Match scene, and the open, close and
		// destroy paths check the same scene name before touching it.
		if(Application.loadedLevelName.Equals("Football_Match"))
			joystick = GameObject.FindGameObjectWithTag("MobileJoystick");
		
		facebookButton.SetActive(false);
		rateUsButton.SetActive(false);
		closeSlidingMenu(true);
	}
	void Start(){

	}

	public void knobArrowButtonClicked(){
		if(isMenuOpen){
			closeSlidingMenu(true);
		}else{
			openSlidingMenu(true);
		}
	
	}
	
	
	public void facebookButtonClicked(){
		GoogleDataSave.OpenFacebookPage();
		
	}
	
	public void rateusButtonClicked(){
		ControllerScript.userHasRatedApp();
		Application.OpenURL (GameConstants.ratepopubUrl);
	}
	
	private void openSlidingMenu(bool animated){
		Time.timeScale = 0;
		isMenuOpen = true;
		transparentBackgroudImage.SetActive(true);
		
		float animationTime =0.7f;
		// Passing false makes the slide instant (0 seconds). The knob rotation keeps its fixed
		// 1-second time either way.
		if(!animated)
			animationTime = 0;
		
		iTween.RotateTo(knobArrowSprite.gameObject,iTween.Hash("x",0,"y",0,"z",180,"Time",1,"isLocal",true,"ignoretimescale",true));
		// The oncomplete entry calls displayOtherButtons on this object once the 0.7-second slide
		// ends.
		iTween.MoveTo(slidingBackground,iTween.Hash("x",28.18f,"y",0,"z",0,"Time",animationTime,"isLocal",true,"EaseType","easeOutBounce","oncomplete","displayOtherButtons","oncompletetarget",gameObject,"ignoretimescale",true));
		
		if(Application.loadedLevelName.Equals("Football_Match"))
			joystick.SetActive(false);		
	}
	private void closeSlidingMenu(bool animated){
		Time.timeScale = 1;
		
		isMenuOpen = false;
		transparentBackgroudImage.SetActive(false);
		// The side buttons are hidden at once rather than after the slide, and only
		// displayOtherButtons shows them again.
		facebookButton.SetActive(false);
		rateUsButton.SetActive(false);
		
		float animationTime =0.7f;
		if(!animated)
			animationTime = 0;
		
		iTween.RotateTo(knobArrowSprite.gameObject,iTween.Hash("x",0,"y",0,"z",0,"Time",1,"isLocal",true,"ignoretimescale",true));
		iTween.MoveTo(slidingBackground,iTween.Hash("x",-334.9f,"y",0,"z",0,"Time",animationTime,"isLocal",true,"EaseType","easeOutBounce","ignoretimescale",true));
		
		if(Application.loadedLevelName.Equals("Football_Match"))
			joystick.SetActive(true);
	}
	
	private void displayOtherButtons(){
		facebookButton.SetActive(true);
		rateUsButton.SetActive(true);
		
		// ScaleFrom with zeros makes each button grow from nothing to its current scale over 0.6
		// seconds.
		iTween.ScaleFrom(facebookButton,iTween.Hash("x",0,"y",0,"z",0,"Time",0.6f,"isLocal",true,"ignoretimescale",true));
		iTween.ScaleFrom(rateUsButton,iTween.Hash("x",0,"y",0,"z",0,"Time",0.6f,"isLocal",true,"ignoretimescale",true));
	}
	
	private void OnDestroy(){
		// If the panel is destroyed while open in the match scene, this turns the joystick back on
		// so it is not left hidden.
		if(Application.loadedLevelName.Equals("Football_Match"))
			joystick.SetActive(true);	
	}
}
