/*
 * Shows the knockout bracket. It loads saved knockout progress, draws opponents on the first
 * entry, titles the current round, marks the rounds already reached and points a bobbing arrow at
 * the current opponent. Next sets that opponent and goes to stadium selection; back returns to the
 * selection menu.
 */
using UnityEngine;

public class KnockoutLevelsMenuManager : MainMenuListener {

	public GameObject arrowPointingCurrentMatch;
	public UILabel matchTitleLabel;
	public UISprite[] arrayOfFlags;
	
	public GameObject menuItemsWidget;

	void Awake(){
	}

	void Start(){

		GameConstants.LoadKnockoutStaticVariablesValue ();
		
		// Only a fresh tournament, at round 0 with no stored teams, draws new opponents; otherwise
		// the loaded ones are reused.
		if (GameConstants.knockoutMatchNumber == 0 && GameConstants.knockoutPlayingTeams.Count <= 0) {
			Debug.Log("first match : match number "+ GameConstants.knockoutMatchNumber +"  playing teams "+GameConstants.knockoutPlayingTeams.Count);
			GameModeManager.KnockoutRandomTeamSelection();
		}
		
		matchTitleLabel.text = GameModeManager.KnockoutMatchTitle ( GameConstants.knockoutMatchNumber);
		iTween.ScaleFrom(matchTitleLabel.gameObject, iTween.Hash ("x", 2, "y", 2, "isLocal", true, "Time", 0.7f, "EaseType", "easeOutBounce"));
		
		// Flag i shows the opponent for round i, and rounds up to and including the current one
		// lose their first child. The loop needs at least knockoutTotalMatches entries in both
		// knockoutPlayingTeams and arrayOfFlags.
		for (int i = 0; i < GameConstants.knockoutTotalMatches; i++) {
			arrayOfFlags [i].spriteName = GameConstants.knockoutPlayingTeams [i].ToString ();
			if(i<= GameConstants.knockoutMatchNumber ){
				Destroy(arrayOfFlags[i].gameObject.transform.GetChild(0).gameObject);
			}
		}
		
		// Only x changes, so the arrow keeps its height and sits over the current round's flag.
		arrowPointingCurrentMatch.transform.position = new Vector3
			(arrayOfFlags [GameConstants.knockoutMatchNumber].gameObject.transform.position.x,
			 arrowPointingCurrentMatch.transform.position.y,
			 arrowPointingCurrentMatch.transform.position.z);
		
		iTween.MoveFrom (arrowPointingCurrentMatch.gameObject , iTween.Hash ("y", 117, "loopType","loop","isLocal", true, "Time", 0.6f));

		MenuManager.setVisibleAnimated (menuItemsWidget);
	}

	public void nextButtonClicked(){
		// The current round's opponent becomes team2, and STADIUM_SELECTION_MENU makes the
		// achievements menu's OK continue to the versus menu.
		ControllerScript.team2 = GameConstants.knockoutPlayingTeams[GameConstants.knockoutMatchNumber].ToString();
		MenuManager.state = MenuManager.MenuState.STADIUM_SELECTION_MENU;
		GameObject.Instantiate (Resources.Load ("Menus/StadiumSelectMenu"));
		Destroy (transform.root.gameObject);
	}

	public void backButtonClicked(){
		MenuManager.state = MenuManager.MenuState.SELECTION_MENU;
		GameObject.Instantiate (Resources.Load ("Menus/SelectionMenu"));
		Destroy (transform.root.gameObject);
	}

	
}
