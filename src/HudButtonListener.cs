/*
 * Turns HUD button callbacks into static flags on ControllerScript and a press flag on the shared
 * Sphere, and runs a sprint energy meter. The sprint buttons only set isSprintButtonPressed;
 * Update then fills sprintCounter while it is set, drains it afterwards and shows the level on
 * sprintSlider. With the golden shoe toggled on, the sprint buttons set sprintEnabled directly and
 * the meter is skipped. A snatch spends a stored count unless the item is unlocked, and opens a
 * purchase dialog when the count is zero.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class HudButtonListener : MonoBehaviour {
	public Sphere sphere;
	public float sprintDuration = 100f;
	/// <summary>
	/// Sprint usage from 0 (fully rested) up to sprintDuration; it rises by 30 per second while
	/// sprinting and falls by 20 per second otherwise.
	/// </summary>
	private float sprintCounter;
	private bool isSprintButtonPressed;
	public UILabel perfectSnatchCounterLabel;
	public UISlider sprintSlider;
	public UISprite sprintButton;
	public UISprite goldenShoeButton;
	public UISprite kamcordReplayButton;
	public UILabel notificationLabel;
	public GameObject joystickDummyButton;

	// Use this for initialization
	void Start () {
		if (GameModeManager.mode == GameModeManager.GameMode.TRAINING) {
			HideHudScoresInTrainingMode ();
		}
		if (perfectSnatchCounterLabel) {
			perfectSnatchCounterLabel.text = "" + StoreItemsManagerScript.perfectSnatchAvailableCount;
		}

		// Once perfect snatch is unlocked the count no longer matters, so the label is destroyed;
		// later uses of the label test it first.
		if (StoreItemsManagerScript.isPerfectSnatchUnlocked ()) {
			if (perfectSnatchCounterLabel != null) {
				Destroy(perfectSnatchCounterLabel.gameObject);
			}
		}

		kamcordReplayButton.gameObject.SetActive (false);

	}

	// Update is called once per frame
	void Update () {

		// With sprintDuration at 100 and 60 frames per second, each frame adds 0.5, so a sprint
		// held from empty lasts about 3.3 seconds.
		if (sprintCounter <= sprintDuration && isSprintButtonPressed) {
			sprintCounter = sprintCounter + 30*Time.deltaTime;
			ControllerScript.sprintEnabled = true;
		}
		
		// Reaching the cap clears the press, so the drain branch below runs in the same frame.
		if (sprintCounter >= sprintDuration) {
			isSprintButtonPressed = false;
		}
		
		// Draining clears sprintEnabled each frame, and sprintButtonPressed only starts again once
		// the counter is at or below 0, so a full meter needs 5 seconds before the next sprint.
		if(sprintCounter > 0 && !isSprintButtonPressed ){
			sprintCounter = sprintCounter -20*Time.deltaTime;
			ControllerScript.sprintEnabled = false;
		}
		
		// The slider shows the energy left, so a counter of 25 gives 0.75; the divisor is the
		// literal 100, not sprintDuration.
		sprintSlider.value = 1f - sprintCounter/100;


		// While the A key is held, the kick press is set again every frame.
		if (Input.GetKey ("a") ) {
			kickButtonPressed ();
		}

	}

	public void replaySkipButtonClicked (){
		Debug.Log ("Alex Example");
	}

	public void pauseButtonClicked () {
		// A zero timeScale counts as already paused, so a second pause menu is not created.
		if (Time.timeScale > 0) {
			Instantiate (Resources.Load ("SubMenus/PauseMenu"));
			GameObject UI = GameObject.FindGameObjectWithTag ("UI");
			
			if (UI != null) {
				AdConstants.currentState = AdConstants.States.OnPause;
				GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();
			}
		}
	}

	public void passButtonPressed () {
		ControllerScript.playerPassEnabled = true;
	}
	
	public void passButtonReleased (){
	}
	
	public void kickButtonPressed ()
	{
		sphere.pressiPhoneShootButton = true;
		Debug.Log ("----->>>   kickButtonPressed");
	}
	
	public void kickButtonReleased ()
	{
		sphere.pressiPhoneShootButton = false;
		Debug.Log ("----->>>   kickButtonReleased");

		// The shoot press is cleared either way, but a kick is only requested when a PlayerTeam1
		// object owns the ball.
		if (sphere.owner != null && sphere.owner.tag == "PlayerTeam1") {
			ControllerScript.playerKickEnabled = true;
		}
	}
	
	public void sprintButtonPressed ()
	{
		// In golden shoe mode the sprint follows the button directly and never touches the meter.
		if (ControllerScript.playerGoldenShoeEnabled == true) {
			ControllerScript.sprintEnabled = true;
		}
		else if (sprintCounter <= 0) {
			isSprintButtonPressed = true;
		}
	}
	public void sprintButtonReleased ()
	{
		if (ControllerScript.playerGoldenShoeEnabled == true) {
			ControllerScript.sprintEnabled = false;
		}
		else {
			isSprintButtonPressed = false;
		}
	}
	public void goldenShoeButtonPressed () {
		// The current sprite name holds the toggle state, with the normal sprite meaning off. The
		// normal and pressed sprites get the same name, so the button keeps its look when touched.
		if (goldenShoeButton.spriteName == "goldenShoeNormal") {
			if(StoreItemsManagerScript.isUnlimitedEnergyUnlocked()){
				goldenShoeButton.spriteName = "goldenShoePressed";
				goldenShoeButton.gameObject.GetComponent<UIButton>().normalSprite = "goldenShoePressed";
				goldenShoeButton.gameObject.GetComponent<UIButton>().pressedSprite = "goldenShoePressed";
				sprintButton.spriteName = "goldenButton";
				sprintButton.gameObject.GetComponent<UIButton>().normalSprite = "goldenButton";
				sprintButton.gameObject.GetComponent<UIButton>().pressedSprite = "goldenButton";
				ControllerScript.playerGoldenShoeEnabled = true;
			}else{
				// If unlimited energy is not owned, the purchase dialog opens and the toggle stays
				// off.
				Instantiate(Resources.Load("SubMenus/UnlimitedEnergyDialog"));	
			}
		}else{
			goldenShoeButton.spriteName = "goldenShoeNormal";
			goldenShoeButton.gameObject.GetComponent<UIButton>().normalSprite = "goldenShoeNormal";
			goldenShoeButton.gameObject.GetComponent<UIButton>().pressedSprite = "goldenShoeNormal";
			sprintButton.spriteName = "normalButton";
			sprintButton.gameObject.GetComponent<UIButton>().normalSprite = "normalButton";
			sprintButton.gameObject.GetComponent<UIButton>().pressedSprite = "normalButton";
			
			ControllerScript.playerGoldenShoeEnabled = false;
		}
	}

	public void snatchButtonClicked () {
		// When the player's own team holds the ball there is nothing to snatch, and no count is
		// spent.
		if ( sphere.owner  && sphere.owner.gameObject.tag == "PlayerTeam1") { //Taking ball back, so not allowed to forcesnatch
			return;
		}

		// An unlocked snatch is unlimited. Without it, each use spends one from the stored count
		// and refreshes the label.
		if (StoreItemsManagerScript.isPerfectSnatchUnlocked ()) {
			ControllerScript.playerForceSnatchEnabled = true;
		} else {
			if(StoreItemsManagerScript.perfectSnatchAvailableCount > 0){
				StoreItemsManagerScript.perfectSnatchAvailableCount--;
				if (perfectSnatchCounterLabel) {
					perfectSnatchCounterLabel.text = "" + StoreItemsManagerScript.perfectSnatchAvailableCount;
				}
				ControllerScript.playerForceSnatchEnabled = true;
			}else{
				Instantiate(Resources.Load("SubMenus/PerfectSnatchDialog"));	
			}
		}		
		Debug.Log ("Enable Snatch");
	}


	private void HideHudScoresInTrainingMode () {
		GameObject hudScores = GameObject.FindGameObjectWithTag ("HudScores");
		if (hudScores != null) {
			hudScores.SetActive(false);
		}
	}

	public void showKamcordReplay () {
		GameConstants.showRecording ();
	}

	public void showReplayButton () {
		kamcordReplayButton.gameObject.SetActive (true);
	}

	public void hideReplayButton () {
		kamcordReplayButton.gameObject.SetActive (false);
	}

	public void showNotificationLabelForText (string text, float animationDuration) {
		notificationLabel.text = text;
		// Grows the label over animationDuration regardless of timeScale, so it also animates
		// while paused, then calls hideNotificationLabel on this object.
		iTween.ScaleTo (notificationLabel.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1,  "Time", animationDuration, 
		                                                         "oncomplete", "hideNotificationLabel", "oncompletetarget", this.gameObject,
		                                                         "ignoretimescale", true));
	}

	public void hideNotificationLabel () {
		// Waits 1 second, then shrinks the label to nothing over 0.2 seconds.
		iTween.ScaleTo (notificationLabel.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.2f, "ignoretimescale", true, "delay", 1f));
	}

	public void joystickDummyButtonClicked () {
		joystickDummyButton.SetActive (false);
	}

}
