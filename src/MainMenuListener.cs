/*
 * Drives the main menu. Start loads the saved team and restores time scale. Play fades the menu
 * panel out before opening the next menu, and the other buttons send analytics events and swap
 * this menu's root for another prefab. Each switch records the new MenuManager state, and most
 * also record MAIN_MENU as the previous state. Escape quits the application in any frame.
 */
using UnityEngine;

public class MainMenuListener : MonoBehaviour {
	public GameObject moreGamesButton;
	/// <summary>
	/// Set by the play button; while it is true, Update lowers the panel alpha each frame.
	/// </summary>
	bool shouldFade = false;
	// Use this for initialization
	void Start ()
	{
		GameConstants.loadMySelectedTeam();
		// Restores normal time, so the Update fade, which uses Time.deltaTime, actually advances.
		Time.timeScale = 1;
		iTween.ScaleFrom (moreGamesButton, iTween.Hash ("x", 2, "y", 2, "z", 2, "Time", 1, "EaseType", "easeOutBounce"));
	
	}
	
	// Update is called once per frame
	void Update () {
		if (shouldFade && transform.root.gameObject) {
			// Alpha falls by the frame time, so a panel at alpha 1 fades out in about one second.
			// At 0, shouldFade is cleared first, the next menu opens and this root is destroyed.
			transform.root.gameObject.GetComponent<UIPanel>().alpha -= Time.deltaTime;
			if(transform.root.gameObject.GetComponent<UIPanel>().alpha <= 0){
				shouldFade = false;
				playButtonCheck();
				Destroy (transform.root.gameObject);
			}
		}
		// Escape is checked every frame whether or not a fade is running.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
		}
	}


	public void RateUsButtonClicked(){
		ControllerScript.userHasRatedApp ();
	}

	public void StoreButtonClicked ()
	{
		GameObject.Instantiate(Resources.Load("Menus/StoreMenu"));
		MenuManager.previousState = MenuManager.MenuState.MAIN_MENU;
		MenuManager.state = MenuManager.MenuState.STORE_MENU;

		Destroy (transform.root.gameObject);
	}


	//When the play button is clicked on the main menu
	public void PlayButtonClicked()
	{
		shouldFade = true;
	}

	void playButtonCheck(){
		GameAnalyticsManager.SendCustomEvent ("mainmenu:play");
		// A player who has already picked a team goes to the selection menu; otherwise team
		// selection comes first.
		if (GameConstants.mySelectedTeam != string.Empty) {
			MenuManager.state = MenuManager.MenuState.SELECTION_MENU;
			GameObject.Instantiate(Resources.Load("Menus/SelectionMenu"));
		} else {
			MenuManager.state = MenuManager.MenuState.TEAM_SELECTION_MENU;
			GameObject.Instantiate(Resources.Load("Menus/TeamSelectMenu"));
		}
		MenuManager.previousState = MenuManager.MenuState.MAIN_MENU;
	}

	public void SettingsButtonClicked()
	{
		GameAnalyticsManager.SendCustomEvent ("mainmenu:settings");
		GameObject.Instantiate (Resources.Load ("SubMenus/SettingsMenu"));
	}

	public void MoreGamesButtonClicked()
	{
		GameAnalyticsManager.SendCustomEvent ("mainmenu:moregames");
		// The ad controller is found by the UI tag and told more games were requested; nothing
		// happens if no such object exists.
		GameObject obj = GameObject.FindGameObjectWithTag("UI");
		if (obj != null) {
			AdConstants.currentState = AdConstants.States.OnMoreGames;
			obj.GetComponent<AdController> ().ChangeState ();
		}
	}

	public void FacebookButtonClicked() {
		GameAnalyticsManager.SendCustomEvent ("mainmenu:facebookbutton");
	}

	public void LeaderboardButtonClicked() {
		GameAnalyticsManager.SendCustomEvent ("mainmenu:leaderboardButton");
	}

	void OnClick(){
	}

	public void RateUsDialog() {
		GameAnalyticsManager.SendCustomEvent ("mainmenu:rateusdialog");
	}

	public void openBeachScoccer(){
	}

	public void openPlayersAchievementMenu(){
		GameAnalyticsManager.SendCustomEvent ("mainmenu:achievementmenu");
		MenuManager.state = MenuManager.MenuState.ACHIEVEMENT_MENU;
		MenuManager.previousState = MenuManager.MenuState.MAIN_MENU;
		GameObject.Instantiate (Resources.Load ("Menus/PlayerAchievementsMenu"));
		GameObject.Destroy (transform.root.gameObject);
	}

	public void openStadiumSelectionMenu(){
		GameAnalyticsManager.SendCustomEvent ("mainmenu:stadiummenu");
		MenuManager.state = MenuManager.MenuState.STADIUM_SELECTION_MENU;
		MenuManager.previousState = MenuManager.MenuState.MAIN_MENU;
		GameObject.Instantiate (Resources.Load ("Menus/StadiumSelectMenu"));
		GameObject.Destroy (transform.root.gameObject);
	}
	
	public void moreByZalbeVelButtonClicked(){
	}
	
}
