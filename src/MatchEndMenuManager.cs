/*
 * Shows the quick match result. On a win, the quick-match reward is added to the player's coins
 * and shown through the counting label. The team names, flags and score are filled in. Restart
 * reloads gameplay and quit returns to the menu scene, both after resetting time scale to 1.
 */
using UnityEngine;

public class MatchEndMenuManager : MonoBehaviour {

	public UILabel goalsLabel;
	public UILabel team1Label;
	public UILabel team2Label;
	public UILabel coinsEarn;
	public UISprite team1Sprite;
	public UISprite team2Sprite;

	bool isPlayerWonMatch;
	
	// Use this for initialization
	void Start () {
		// Only a winner equal to the player's team counts as a win; otherwise no coins are given.
		if (ControllerScript.winningTeam.Equals(GameConstants.mySelectedTeam)) {
			isPlayerWonMatch = true;
		}
		if (isPlayerWonMatch) {
			coinsEarn.text = GameConstants.CoinsEarnQuickMatchWin.ToString();
			coinsEarn.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.CoinsEarnQuickMatchWin;
			GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.CoinsEarnQuickMatchWin);
		}

	team1Label.text = GameConstants.mySelectedTeam;
	team2Label.text = ControllerScript.team2;
	team1Sprite.spriteName = GameConstants.mySelectedTeam;
	team2Sprite.spriteName = ControllerScript.team2;
	
	// The score is read from InGameState_Script on the main camera, local goals first, as for
	// example 2-1.
	goalsLabel.text = Camera.main.GetComponent<InGameState_Script>().score_local
		+"-"+Camera.main.GetComponent<InGameState_Script>().score_visiting;
		dispayStoreItemDialog();
	}

	public void restartButtonClicked(){
		Time.timeScale = 1;
		ControllerScript.LoadGamePlayScene();
	}

	public void tellFriendButtonClicked(){
	}


	public void QuitMatchButtonClicked() {
		Time.timeScale = 1;
		ControllerScript.LoadMenuScene();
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
}
