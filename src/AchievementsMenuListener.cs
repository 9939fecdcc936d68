/*
 * Runs the achievements screen. Start may first unlock the coin achievement, then fills the
 * unlocked count, level, match totals and one tick or cross per achievement. Update then animates
 * a slider up to the player's win percentage. Awake and the OK button both read MenuManager.state,
 * which decides whether the back button shows and which menu OK opens. Every navigation creates a
 * menu prefab and destroys this menu's root object.
 */
using UnityEngine;

public class AchievementsMenuListener : MonoBehaviour {

	public UILabel percentageSliderLabel;
	public UISlider progressSlider;
	public AudioClip progressIncreaseSound;
	/// <summary>
	/// One sprite per achievement in the order achievementsStatus assigns them; indexes 0 to 9 are
	/// written, so the array needs at least ten entries.
	/// </summary>
	public UISprite[] achievementsStatusArrary;
	public UILabel achievementsLabel;
	public UILabel levelLabel;

	public UILabel totalMatchesPlayed;
	public UILabel totalMatchesWon;

	public UILabel increaseLevel;

	public GameObject backButton;

	/// <summary>
	/// The win percentage from 0 to 100 that Update fills the slider toward; it stays 0 when no
	/// matches have been played.
	/// </summary>
	float winPercentage;
	/// <summary>
	/// Read once in Start, so the tick sound in Update follows the sound setting as it was when the
	/// menu opened.
	/// </summary>
	bool isSoundEnabled;

	public GameObject menuItemsWidget;

	void Awake(){
		MenuManager.setVisibleAnimated (menuItemsWidget);
		// The back button is shown only when this menu was reached in the stadium selection flow.
		if (MenuManager.state == MenuManager.MenuState.STADIUM_SELECTION_MENU){
			backButton.SetActive(true);
		}else{
			backButton.SetActive(false);
		}
	}

	void Start(){

		// Runs before the count label and icons are filled, so an unlock made here already shows
		// on this screen.
		CheckEarnCoinsAchievementStatus ();

		CheckLevelIncreaseMessageStatus ();

		achievementsLabel.text = ""+AchievementManager.getTotalNumberOfAchievementsUnlocked()+" of 10";
		levelLabel.text = ""+ AchievementManager.getPlayerLevel();
		
		achievementsStatus ();

		isSoundEnabled = ControllerScript.isSoundOn ();
		progressSlider.value = 0;
		float totalMatchesWon = ControllerScript.totalNumberOfMatchesWon ();
		float total = ControllerScript.totalNumberOfMatchesPlayed();
		// Guards the division below against zero. With no matches the percentage label is written
		// here, because Update never moves a slider whose target is 0 and so never updates the
		// label.
		if (total <= 0) {
			winPercentage = 0;
			this.totalMatchesWon.text = "0";
			this.totalMatchesPlayed.text = "0";
			percentageSliderLabel.text = winPercentage + "%";
		} else {
			// Both counts are floats, so this is not integer division; for example 3 wins of 8
			// played gives 37.5.
			winPercentage = ((totalMatchesWon / total) * 100);
			Debug.Log("winPercentage "+winPercentage);
			this.totalMatchesWon.text =""+totalMatchesWon;
			this.totalMatchesPlayed.text =""+total;
		}
	}

	void Update () {
		// Each frame below the target adds 0.005 to the slider, so 37.5% takes about 75 frames,
		// and the label shows the truncated percent.
		if ((progressSlider.value < winPercentage / 100)) {
			if(isSoundEnabled){
				GetComponent<AudioSource>().PlayOneShot(progressIncreaseSound);
			}
			progressSlider.value += 0.005f;
			percentageSliderLabel.text = ""+(int)(progressSlider.value*100)+"%";
			percentageSliderLabel.text = ""+(int)(progressSlider.value*100)+"%";
		} else if (GetComponent<AudioSource>() != null) {
			
			Destroy(gameObject.GetComponent<AudioSource>());
		}
	}

	/// <summary>
	/// Goes back to stadium selection by creating that menu and destroying this menu's root.
	/// </summary>
	public void backButtonClicked(){
		GameObject.Instantiate (Resources.Load ("Menus/StadiumSelectMenu"));
		
		GameObject.Destroy(transform.root.gameObject);
	}

	/// <summary>
	/// In the stadium flow OK continues to the versus menu. Otherwise the ad controller on the
	/// object tagged UI, if one exists, is told the main menu is showing, and the main menu opens.
	/// </summary>
	public void OkButtonClicked(){
		if (MenuManager.state == MenuManager.MenuState.STADIUM_SELECTION_MENU) {
			GameObject.Instantiate(Resources.Load("Menus/VersusMenu"));
			GameObject.Destroy (transform.root.gameObject);
		} else {
			GameObject obj = GameObject.FindGameObjectWithTag("UI");
			if (obj != null) {
				AdConstants.currentState = AdConstants.States.OnMainMenu;
				GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();
			}
			
			GameObject.Instantiate(Resources.Load("Menus/MainMenu"));
			GameObject.Destroy (transform.root.gameObject);
		}

	}
	
	/// <summary>
	/// The static text and close-button flag on AlertDialogManager are set before the dialog prefab
	/// is created.
	/// </summary>
	public void progressBarHelpButton(){
		
		AlertDialogManager.descriptionText = "Progress tracker lets you find out your over all progress. "+
			"* 1 Star rewarded when your win percentage is 30%. ** 2 Stars are rewarded for 50%.  *** 3 Stars for 100%";
		AlertDialogManager.enableCloseButton = false;
		GameObject.Instantiate (Resources.Load ("SubMenus/AlertDialog"));
	}


	/// <summary>
	/// Sets each of the ten icons to IconTick if its achievement is unlocked and IconCross if not;
	/// the array index fixes which row shows which achievement.
	/// </summary>
	void achievementsStatus(){
		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.UNLOCKKNOCKOUT)) {
			achievementsStatusArrary [0].GetComponent<UISprite>().spriteName ="IconTick";
		} else {
			achievementsStatusArrary [0].GetComponent<UISprite>().spriteName ="IconCross";
		}

		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.UNLOCKTOURNAMENT)) {
			achievementsStatusArrary [1].GetComponent<UISprite>().spriteName ="IconTick";
		} else {
			achievementsStatusArrary [1].GetComponent<UISprite>().spriteName ="IconCross";
		}

		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.DRAWAMATCH)) {
			achievementsStatusArrary [2].GetComponent<UISprite>().spriteName ="IconTick";
		} else {
			achievementsStatusArrary [2].GetComponent<UISprite>().spriteName ="IconCross";
		}



		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.MAKE7GOALS)) {
			achievementsStatusArrary [3].GetComponent<UISprite>().spriteName ="IconTick";
		} else {
			achievementsStatusArrary [3].GetComponent<UISprite>().spriteName ="IconCross";
		}

		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.MAKE10GOALS)) {
			achievementsStatusArrary [4].GetComponent<UISprite>().spriteName ="IconTick";
		} else {
			achievementsStatusArrary [4].GetComponent<UISprite>().spriteName ="IconCross";
		}


		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.WIN10MATCHES)) {
			achievementsStatusArrary [5].GetComponent<UISprite>().spriteName ="IconTick";
		} else {
			achievementsStatusArrary [5].GetComponent<UISprite>().spriteName  ="IconCross";
		}

		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.WIN5CONTINOUSMATHCES)) {
			achievementsStatusArrary [6].GetComponent<UISprite>().spriteName ="IconTick";
		} else {
			achievementsStatusArrary [6].GetComponent<UISprite>().spriteName ="IconCross";
		}

		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.WINKNOCKOUT)) {
			achievementsStatusArrary [7].GetComponent<UISprite>().spriteName ="IconTick";
		} else {
			achievementsStatusArrary [7].GetComponent<UISprite>().spriteName ="IconCross";
		}


		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.WINTOURNAMENT)) {
			achievementsStatusArrary [8].GetComponent<UISprite>().spriteName ="IconTick";
		} else {
			achievementsStatusArrary [8].GetComponent<UISprite>().spriteName ="IconCross";
		}

		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.EARN1000COINS)) {
			achievementsStatusArrary [9].GetComponent<UISprite>().spriteName ="IconTick";
		} else {
			achievementsStatusArrary [9].GetComponent<UISprite>().spriteName ="IconCross";
		}

	}

	/// <summary>
	/// Unlocks the 1000-coin achievement and sends an analytics event once the stored coins reach
	/// 1000. It returns early when that achievement is already unlocked, so an existing unlock is
	/// not repeated or reported again.
	/// </summary>
	void CheckEarnCoinsAchievementStatus(){
		if (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.EARN1000COINS)) {
			return;
		}
		int totalCoinsEarned = GameConstants.getCoins ();
		if (totalCoinsEarned >= 1000 ) {
			AchievementManager.UnlockAchievement(AchievementManager.AchievementNames.EARN1000COINS);
			GameAnalyticsManager.SendCustomEvent("Unlock:EarnCoins");
		}
	}

	/// <summary>
	/// With all ten achievements unlocked, the label tells how many wins the next level needs;
	/// otherwise the label's object is hidden.
	/// </summary>
	void CheckLevelIncreaseMessageStatus(){
		if(AchievementManager.getTotalNumberOfAchievementsUnlocked() >=10){
			increaseLevel.text = "Win "+GameConstants.matchesNeedToUpgradeLevel+" more matches to increase the level";
		}else{
			increaseLevel.gameObject.SetActive(false);
		}
	}

}
