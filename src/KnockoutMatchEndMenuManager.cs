/*
 * Runs the knockout result screen. It pays the win or loss coin reward, then either ends the
 * tournament or advances to the next round and saves progress. A loss removes the next and restart
 * buttons, and the knockout state is cleared only when the player quits. Winning the final round
 * clears the knockout state, may unlock the knockout achievement and opens the victory menu. The
 * buttons reset time scale to 1 before leaving.
 */
using UnityEngine;

public class KnockoutMatchEndMenuManager : MonoBehaviour {

	public UILabel goalsLabel;
	public UILabel team1Label;
	public UILabel team2Label;
	public UILabel coinsEarn;
	public UISprite team1Sprite;
	public UISprite team2Sprite;
	public GameObject nextMatchButton;
	public GameObject restartMatchButton;

	/// <summary>
	/// Stays false unless the winning team equals the player's team, so any other winner value is
	/// handled as a loss.
	/// </summary>
	bool isPlayerWonMatch;

	// Use this for initialization
	void Start () {

		if (ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam)) {
			isPlayerWonMatch = true;
		}

		if (!isPlayerWonMatch) {
			Destroy(nextMatchButton);
			Destroy(restartMatchButton);
			ToastDialogManager.message = "Oops.. Knocked Out.";
			Instantiate(Resources.Load("SubMenus/Toast"));
			// The label text and the counting label's ending value get the same reward that is
			// added to the stored coins.
			coinsEarn.text = GameConstants.coinsEarnKnockoutLose.ToString();
			coinsEarn.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.coinsEarnKnockoutLose;
			GameConstants.updateCoins(GameConstants.getCoins () + GameConstants.coinsEarnKnockoutLose);

		} else {
			iTween.MoveFrom (nextMatchButton.gameObject.transform.GetChild(0).gameObject,  iTween.Hash ("y", 73, "loopType","loop","isLocal", true, "Time", 1f));
		}
		
		if (isPlayerWonMatch) {
			coinsEarn.text = GameConstants.coinsEarnKnockoutWin.ToString();
			coinsEarn.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.coinsEarnKnockoutWin;
			GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.coinsEarnKnockoutWin);
			// The final round has index knockoutTotalMatches - 1. With 4 rounds, winning round 3
			// ends the knockout, while winning round 1 raises the number to 2 and saves it for the
			// bracket menu.
			if (GameConstants.knockoutMatchNumber == GameConstants.knockoutTotalMatches - 1) {
				Destroy(nextMatchButton);
				Destroy(restartMatchButton);
				GameAnalyticsManager.SendCustomEvent("knockoutWin");
				GameConstants.KnockoutQuitAndResetStaticVariables();
				// The dialog is created, and the unlock made, only while the achievement is still
				// locked.
				if (!AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.WINKNOCKOUT)) {
					Instantiate(Resources.Load("SubMenus/AchievementDialog"));
					AchievementManager.UnlockAchievement (AchievementManager.AchievementNames.WINKNOCKOUT);
				}
				
				Instantiate(Resources.Load("Menus/VictoryMenu"));
				
			} else {
				GameConstants.knockoutMatchNumber++;
				GameConstants.SaveKnockoutStaticVariablesValue();
			}
		}
		Debug.Log(GameConstants.knockoutMatchNumber + " " +GameConstants.knockoutTotalMatches);

		team1Label.text = GameConstants.mySelectedTeam;
		team2Label.text = ControllerScript.team2;
		team1Sprite.spriteName = GameConstants.mySelectedTeam;
		team2Sprite.spriteName = ControllerScript.team2;
	
		goalsLabel.text = Camera.main.GetComponent<InGameState_Script>().score_local
			+"-"+Camera.main.GetComponent<InGameState_Script>().score_visiting;

		dispayStoreItemDialog();
	}
	
	public void restartButtonClicked(){
		Time.timeScale = 1;
	}
	
	public void nextMatchButtonClicked(){
		Time.timeScale = 1;
			// VERSUS_MENU is set as the menu state before the menu scene loads.
			MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
			ControllerScript.LoadMenuScene();
	}
	
	public void tellFriendButtonClicked(){
	}
	
	
	public void QuitMatchButtonClicked() {
		Time.timeScale = 1;
		QuitTournament();
	}
	
	void dispayStoreItemDialog() {
		if (ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam))
			return;
		if(ControllerScript.totalNumberOfMatchesPlayed() % 2 == 0) {
			if(StoreItemsManagerScript.isUnlimitedEnergyUnlocked()) {
				if(!StoreItemsManagerScript.isPerfectSnatchUnlocked()) {
				}
			}
		} else {
			if(StoreItemsManagerScript.isPerfectSnatchUnlocked()) {
				if(!StoreItemsManagerScript.isUnlimitedEnergyUnlocked()) {
				}
			}
		}
	}
	
	/// <summary>
	/// Returns to the main menu. After a loss the knockout progress is cleared, while after a win
	/// the round already saved in Start is kept.
	/// </summary>
	void QuitTournament() {
		
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		if (!isPlayerWonMatch) {
			GameConstants.KnockoutQuitAndResetStaticVariables ();
		}
		ControllerScript.LoadMenuScene();
	}

	/// <summary>
	/// Confirm saves knockout progress before going to the main menu, while cancel below clears it
	/// instead.
	/// </summary>
	void AlertDialogConfirmButtonClicked ()
	{
		Debug.Log ("onclick Event recieved in button listener");
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		GameConstants.SaveKnockoutStaticVariablesValue ();
		ControllerScript.LoadMenuScene();
	}

	void AlertDialogCancelButtonClicked ()
	{
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		GameConstants.KnockoutQuitAndResetStaticVariables ();
		ControllerScript.LoadMenuScene();
	}

	void AlertDialogDeductCoinsConfirmButonClicked ()
	{
	}

	void AlertDialogDeductCoinsCancelButtonClicked ()
	{
	}

	void OnDestroy(){
		Debug.Log ("Removed From Listener");
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
	}
	
}
