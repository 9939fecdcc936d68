/*
 * Drives the game's menu scripts through SceneTest's Build helper and Engine frames, then checks
 * which prefab clones appear in Engine.scene, what MenuManager's state becomes and which lines
 * land in Engine.log, such as analytics events, ad states and opened URLs. The two local factories
 * add what those menu prefabs hold beyond their public fields. Because the base constructor resets
 * everything before each test, each test first sets the stored preferences and static state it
 * depends on, then builds the scripts under test.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest {

	static MainMenuListener MainMenu () {
		// The UIPanel carries the main menu's fade; the play test reads its alpha mid-fade.
		return Build<MainMenuListener> (menu => menu.gameObject.AddComponent<UIPanel> ());
	}

	static AchievementsMenuListener AchievementsMenu () {
		return Build<AchievementsMenuListener> (menu => {
			// Ten status sprites, one per achievement; the tests read indices 0, 7 and 9 and
			// expect labels of the form "n of 10".
			menu.achievementsStatusArrary = Sprites (menu.gameObject, 10);
			// The achievements menu is expected to remove this AudioSource once its progress bar
			// has finished climbing.
			menu.gameObject.AddComponent<AudioSource> ();
		});
	}

	[Fact]
	public void MenuSceneOpensTheMenuOfItsState () {
		Build<MenuManager> ();
		// With the state reset to MAIN_MENU, one frame after building MenuManager is expected to
		// instantiate the main menu.
		Engine.Frame ();
		Assert.True (InScene ("MainMenu(Clone)"));

		GameObject matchEnd = new GameObject ("KnockoutMatchEnd");
		// Kept inactive before the component is added, as Build does, so only the clicked handler
		// runs and not the menu's own startup.
		matchEnd.SetActive (false);
		matchEnd.AddComponent<KnockoutMatchEndMenuManager> ().nextMatchButtonClicked ();
		Engine.Frame ();
		// The click is expected to clear the whole scene and leave a state that makes the next
		// MenuManager open the versus menu.
		Assert.Empty (Engine.scene);
		Build<MenuManager> ();
		Engine.Frame ();
		Assert.True (InScene ("VersusMenu(Clone)"));
	}

	/// <summary>
	/// A stored team skips straight to the selection menu; an empty one leads to team selection
	/// first.
	/// </summary>
	[Theory]
	[InlineData ("Brazil", "SelectionMenu(Clone)", MenuManager.MenuState.SELECTION_MENU)]
	[InlineData ("", "TeamSelectMenu(Clone)", MenuManager.MenuState.TEAM_SELECTION_MENU)]
	public void PlayFadesTheMainMenuOutThenOpensTheNextMenu (string storedTeam, string nextMenu, MenuManager.MenuState nextState) {
		PlayerPrefs.SetString ("mySelectedTeam", storedTeam);
		// Zero here shows that the main menu sets the time scale back to 1 when it starts.
		Time.timeScale = 0;
		MainMenuListener menu = MainMenu ();
		Engine.Frame ();
		Assert.Equal (storedTeam, GameConstants.mySelectedTeam);
		Assert.Equal (1, Time.timeScale);

		menu.PlayButtonClicked ();
		// At the default 1/30 s step, 15 frames is half a second: the panel must be mid-fade and
		// the next menu not yet created. After 35 frames in all, about 1.17 s, the fade is
		// expected to be over.
		Frames (15);
		Assert.InRange (menu.GetComponent<UIPanel> ().alpha, 0.01f, 0.99f);
		Assert.False (InScene (nextMenu));
		Frames (20);
		// Unity's overloaded == reports a destroyed object as null, so the check compares with
		// null rather than using Assert.Null.
		Assert.True (menu == null);
		Assert.True (InScene (nextMenu));
		Assert.Equal (nextState, MenuManager.state);
		Assert.Equal (MenuManager.MenuState.MAIN_MENU, MenuManager.previousState);
		Assert.Contains ("Analytics event mainmenu:play", Engine.log);
	}

	[Fact]
	public void MainMenuButtonsOpenTheirMenusAndSendTheirEvents () {
		// Kept so the test can check later that opening the store destroyed it; each later call
		// builds a fresh main menu, since each button is expected to replace the menu that was
		// clicked.
		MainMenuListener store = MainMenu ();
		store.StoreButtonClicked ();
		Assert.Equal (MenuManager.MenuState.STORE_MENU, MenuManager.state);
		MainMenu ().openPlayersAchievementMenu ();
		Assert.Equal (MenuManager.MenuState.ACHIEVEMENT_MENU, MenuManager.state);
		MainMenu ().openStadiumSelectionMenu ();
		Assert.Equal (MenuManager.MenuState.STADIUM_SELECTION_MENU, MenuManager.state);
		MainMenuListener main = MainMenu ();
		main.SettingsButtonClicked ();
		main.FacebookButtonClicked ();
		main.LeaderboardButtonClicked ();
		main.RateUsDialog ();
		// The frame lets the pending destructions and instantiations take effect before the scene
		// is inspected.
		Engine.Frame ();

		Assert.True (store == null);
		foreach (string menu in new[] { "StoreMenu", "PlayerAchievementsMenu", "StadiumSelectMenu", "SettingsMenu" }) {
			Assert.True (InScene (menu + "(Clone)"), menu);
		}
		// Only these six buttons are expected to log an analytics event; the store button is not
		// checked.
		foreach (string analyticsEvent in new[] { "achievementmenu", "stadiummenu", "settings", "facebookbutton", "leaderboardButton", "rateusdialog" }) {
			Assert.Contains ("Analytics event mainmenu:" + analyticsEvent, Engine.log);
		}
	}

	[Fact]
	public void MoreGamesTellsTheAdControllerWhenThereIsOne () {
		HeaderBarListener header = Build<HeaderBarListener> ();
		MainMenu ().MoreGamesButtonClicked ();
		header.MoreGamesButtonClicked ();
		// With no object tagged UI carrying an AdController, neither button may log an ad state.
		Assert.DoesNotContain (Engine.log, line => line.StartsWith ("Ad state"));

		AdControllerOnUI ();
		MainMenu ().MoreGamesButtonClicked ();
		// Moving the state off OnMoreGames between the clicks makes the header's click a change of
		// its own, so a count of two shows that each button sent one.
		AdConstants.currentState = AdConstants.States.OnPause;
		header.MoreGamesButtonClicked ();
		Assert.Equal (2, Engine.log.FindAll (line => line == "Ad state OnMoreGames").Count);
	}

	[Fact]
	public void RateUsRecordsTheRatingAndOpensTheStorePage () {
		MainMenu ().RateUsButtonClicked ();
		Assert.Equal (1, PlayerPrefs.GetInt ("userHasRatedApp"));
		// The market scheme points at the Android store page for the app's bundle identifier.
		Assert.Contains ("OpenURL market://details?id=" + Application.bundleIdentifier, Engine.log);
	}

	[Fact]
	public void EscapeQuits () {
		MainMenu ();
		Engine.Frame ();
		// The first frame shows that having a main menu alone does not quit; the held escape key
		// on the next frame must.
		Assert.DoesNotContain ("Application.Quit", Engine.log);
		Engine.keysHeld.Add ("escape");
		Engine.Frame ();
		Assert.Contains ("Application.Quit", Engine.log);
	}

	[Fact]
	public void HeaderBarShowsTeamCoinsLevelAndAchievements () {
		GameConstants.mySelectedTeam = "Brazil";
		// 350 coins and one unlocked achievement with no wins are expected to show level 2 and "1
		// of 10".
		GameConstants.updateCoins (350);
		AchievementManager.UnlockAchievement (AchievementManager.AchievementNames.DRAWAMATCH);
		HeaderBarListener header = Build<HeaderBarListener> ();
		Engine.Frame ();
		Assert.Equal ("Brazil", header.teamFlag.spriteName);
		Assert.Equal ("350", header.coinsLabel.text);
		Assert.Equal ("2", header.levelLabel.text);
		Assert.Equal ("1 of 10", header.achievementsLabel.text);

		// An empty stored team must hide the flag instead of showing a blank sprite.
		GameConstants.mySelectedTeam = string.Empty;
		header = Build<HeaderBarListener> ();
		Engine.Frame ();
		Assert.False (header.teamFlag.gameObject.activeSelf);
	}

	[Fact]
	public void AchievementsMenuShowsProgressAndClimbsToTheWinShare () {
		AchievementManager.UnlockAchievement (AchievementManager.AchievementNames.WINKNOCKOUT);
		// Only WINKNOCKOUT is unlocked directly, yet "2 of 10" is expected, so reaching 1000 coins
		// must unlock a second achievement.
		GameConstants.updateCoins (1000);
		PlayerPrefs.SetInt ("totalNumberOfMatchesPlayed", 4);
		PlayerPrefs.SetInt ("totalNumberOfMatchesWon", 1);
		AchievementsMenuListener menu = AchievementsMenu ();
		Engine.Frame ();
		Assert.Equal ("IconCross", menu.achievementsStatusArrary [0].spriteName);
		Assert.Equal ("IconTick", menu.achievementsStatusArrary [7].spriteName);
		Assert.Equal ("IconTick", menu.achievementsStatusArrary [9].spriteName);
		Assert.Equal ("2 of 10", menu.achievementsLabel.text);
		Assert.Equal ("3", menu.levelLabel.text);
		Assert.Equal ("1", menu.totalMatchesWon.text);
		Assert.Equal ("4", menu.totalMatchesPlayed.text);
		Assert.False (menu.increaseLevel.gameObject.activeSelf);

		// 60 frames at 1/30 s is two seconds, enough for the slider to climb to 1 won of 4 played,
		// or 0.25. About 50 click sounds are logged along the way, and the range of 50 to 51
		// allows one extra tick.
		Frames (60);
		Assert.InRange (menu.progressSlider.value, 0.25f, 0.255f);
		Assert.Equal ("25%", menu.percentageSliderLabel.text);
		Assert.InRange (Engine.log.FindAll (line => line.StartsWith ("PlayOneShot")).Count, 50, 51);
		Assert.True (menu.GetComponent<AudioSource> () == null);
	}

	[Fact]
	public void AchievementsMenuWithAllTenAndNoMatchesShowsTheLevelMessageAndZero () {
		// Every enum value is unlocked. With zero matches played, the won-to-played share has no
		// value, and the menu must show 0%.
		foreach (AchievementManager.AchievementNames achievement in System.Enum.GetValues (typeof(AchievementManager.AchievementNames))) {
			AchievementManager.UnlockAchievement (achievement);
		}
		AchievementsMenuListener menu = AchievementsMenu ();
		Frames (3);
		Assert.Equal ("0%", menu.percentageSliderLabel.text);
		Assert.Equal ("0", menu.totalMatchesPlayed.text);
		Assert.True (menu.increaseLevel.gameObject.activeSelf);
		Assert.Equal ("Win 10 more matches to increase the level", menu.increaseLevel.text);
		Assert.Equal ("10 of 10", menu.achievementsLabel.text);
	}

	[Fact]
	public void PlayerLevelRisesWithAchievementsThenWithWins () {
		PlayerPrefs.SetInt ("totalNumberOfMatchesWon", 25);
		Assert.Equal (1, AchievementManager.getPlayerLevel ());
		// Casting 0 to 8 unlocks nine achievements. Unlocking DRAWAMATCH again still leaves nine,
		// so a repeated unlock is expected not to count twice.
		for (int i = 0; i < 9; i++) {
			AchievementManager.UnlockAchievement ((AchievementManager.AchievementNames)i);
		}
		AchievementManager.UnlockAchievement (AchievementManager.AchievementNames.DRAWAMATCH);
		Assert.Equal (9, AchievementManager.getTotalNumberOfAchievementsUnlocked ());
		// Expected levels: 1 with no achievements despite 25 wins, 10 with nine achievements, and
		// 13 once all ten are unlocked with those 25 wins.
		Assert.Equal (10, AchievementManager.getPlayerLevel ());
		AchievementManager.UnlockAchievement (AchievementManager.AchievementNames.EARN1000COINS);
		Assert.Equal (13, AchievementManager.getPlayerLevel ());
	}

	[Fact]
	public void AchievementsButtonsLeadOnByTheMenuFlow () {
		AdControllerOnUI ();
		AchievementsMenu ().OkButtonClicked ();
		Assert.True (InScene ("MainMenu(Clone)"));
		Assert.Contains ("Ad state OnMainMenu", Engine.log);

		// Arriving from stadium selection changes where OK and back lead, and it makes the back
		// button visible.
		MenuManager.state = MenuManager.MenuState.STADIUM_SELECTION_MENU;
		AchievementsMenuListener menu = AchievementsMenu ();
		Assert.True (menu.backButton.activeSelf);
		menu.OkButtonClicked ();
		Assert.True (InScene ("VersusMenu(Clone)"));
		AchievementsMenu ().backButtonClicked ();
		Assert.True (InScene ("StadiumSelectMenu(Clone)"));
		AchievementsMenu ().progressBarHelpButton ();
		Assert.True (InScene ("AlertDialog(Clone)"));
		// The help dialog reads its static text and close flag, so the menu must set them before
		// opening it.
		Assert.StartsWith ("Progress tracker", AlertDialogManager.descriptionText);
		Assert.False (AlertDialogManager.enableCloseButton);
		Engine.Frame ();
		// Four achievements menus were built in this test; after a frame, exactly one root with
		// that name is expected to remain.
		Assert.Single (Engine.scene, o => o.name == "AchievementsMenuListener");
	}

	[Fact]
	public void AlertDialogShowsItsTextAndConfirms () {
		// The dialog reads these static fields when it starts, so they are set before Build.
		AlertDialogManager.descriptionText = "Quit the tournament?";
		AlertDialogManager.enableCloseButton = false;
		int confirmed = 0;
		System.Action count = () => confirmed++;
		AlertDialogManager.AlertDialogConfirmButtonClicked += count;
		AlertDialogManager dialog = Build<AlertDialogManager> ();
		Engine.Frame ();
		Assert.Equal ("Quit the tournament?", dialog.descriptionLabel.text);
		Assert.False (dialog.closeButton.activeSelf);

		dialog.confirmButtonClicked ();
		// The event is static, so the handler is removed to keep it from reaching later tests.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= count;
		Engine.Frame ();
		Assert.Equal (1, confirmed);
		Assert.True (dialog == null);
	}

	[Fact]
	public void MapButtonsOpenTheirContinentsCountries () {
		string[] buttons = { "one", "two", "three", "four", "five", "six" };
		for (int i = 0; i < buttons.Length; i++) {
			// SendMessage calls oneButtonClicked through sixButtonClicked by name; each is
			// expected to select the map numbered one higher than its index, from 1 to 6.
			Build<MapSelectionMenuListener> ().gameObject.SendMessage (buttons [i] + "ButtonClicked");
			Assert.Equal (i + 1, LevelSelectionManager.instance.selectedMapNumber);
		}
		Assert.True (InScene ("CountrySelectionMenu(Clone)"));

		AdControllerOnUI ();
		Build<MapSelectionMenuListener> ().backButtonClicked ();
		Assert.True (InScene ("MainMenu(Clone)"));
		Assert.Contains ("Ad state OnMainMenu", Engine.log);
	}

	[Fact]
	public void CountryMenuPutsTheContinentsTeamsOnItsButtons () {
		LevelSelectionManager.instance.selectedMapNumber = 6;
		// Continent 6 is the last map that the map buttons can select.
		string[] teams = LevelSelectionManager.instance.teamsForContinent (6);
		CountrySelectionMenuListener menu = Build<CountrySelectionMenuListener> (m => {
			// Two more flag buttons than teams, so the menu must remove the extras and leave
			// exactly teams.Length children.
			foreach (UISprite flag in Sprites (m.countryButtonsParent, teams.Length + 2)) {
				flag.gameObject.AddComponent<UIButton> ();
			}
		});
		Engine.Frame ();
		Assert.Equal (teams.Length, menu.countryButtonsParent.transform.childCount);
		for (int i = 0; i < teams.Length; i++) {
			GameObject flag = menu.countryButtonsParent.transform.GetChild (i).gameObject;
			UIButton button = flag.GetComponent<UIButton> ();
			Assert.Equal (teams [i], flag.name);
			Assert.Equal (teams [i], flag.GetComponent<UISprite> ().spriteName);
			// The normal, hover and pressed sprites must all match the team, so the flag looks the
			// same in every button state.
			Assert.Equal (new[] { teams [i], teams [i], teams [i] }, new[] { button.normalSprite, button.hoverSprite, button.pressedSprite });
		}

		menu.backButtonClicked ();
		Assert.True (InScene ("MapSelectionMenu(Clone)"));
	}

	[Fact]
	public void PickingAFlagMakesItsTeamTheOpponentAndStartsTheMatch () {
		// The button takes its team from its GameObject's name, and OnClick is sent the way the UI
		// would send it.
		GameObject flag = new GameObject ("Brazil");
		flag.AddComponent<CountrySelectionButtonListener> ();
		flag.SendMessage ("OnClick");
		Assert.Equal ("Brazil", LevelSelectionManager.instance.selectedOponentCountry);
		Assert.Equal ("Brazil", ControllerScript.team2);
		Assert.Equal ("GamePlayScene", Application.loadedLevelName);
	}
}
