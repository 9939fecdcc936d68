using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MatchEndTests : SceneTest {

	static List<string> opponents = new List<string> { "Ghana", "Spain", "Japan", "USA" };

	static KnockoutLevelsMenuManager KnockoutLevels () {
		return Build<KnockoutLevelsMenuManager> (menu => {
			menu.arrayOfFlags = Sprites (menu.gameObject, GameConstants.knockoutTotalMatches);
			for (int i = 0; i < menu.arrayOfFlags.Length; i++) {
				menu.arrayOfFlags [i].transform.position = new Vector3 (100 * i, 0, 0);
				Child (menu.arrayOfFlags [i].gameObject, "Cover");
			}
		});
	}

	static KnockoutMatchEndMenuManager KnockoutMatchEnd (string winner, int matchNumber) {
		GameConstants.mySelectedTeam = "Brazil";
		ControllerScript.team2 = opponents [matchNumber];
		ControllerScript.winningTeam = winner;
		GameConstants.knockoutPlayingTeams = new List<string> (opponents);
		GameConstants.knockoutMatchNumber = matchNumber;
		Score (2, 1);
		KnockoutMatchEndMenuManager menu = Build<KnockoutMatchEndMenuManager> (m => {
			m.coinsEarn.gameObject.AddComponent<NGUICountingLabelScript> ();
			Child (m.nextMatchButton, "Arrow");
		});
		Engine.Frame ();
		return menu;
	}

	[Fact]
	public void KnockoutLevelsShowTheSavedKnockout () {
		GameConstants.knockoutPlayingTeams = new List<string> (opponents);
		GameConstants.knockoutMatchNumber = 2;
		GameConstants.SaveKnockoutStaticVariablesValue ();
		GameConstants.knockoutPlayingTeams.Clear ();
		GameConstants.knockoutMatchNumber = 0;
		KnockoutLevelsMenuManager menu = KnockoutLevels ();
		Engine.Frame ();
		Assert.Equal (opponents, GameConstants.knockoutPlayingTeams);
		Assert.Equal ("Semi Final", menu.matchTitleLabel.text);
		Assert.Equal (opponents, System.Array.ConvertAll (menu.arrayOfFlags, flag => flag.spriteName));
		Assert.Equal (new[] { 0, 0, 0, 1 }, System.Array.ConvertAll (menu.arrayOfFlags, flag => flag.transform.childCount));
		Assert.Equal (200, menu.arrowPointingCurrentMatch.transform.position.x);

		menu.nextButtonClicked ();
		Assert.Equal ("Japan", ControllerScript.team2);
		Assert.Equal (MenuManager.MenuState.STADIUM_SELECTION_MENU, MenuManager.state);
		Assert.True (InScene ("StadiumSelectMenu(Clone)"));
		KnockoutLevels ().backButtonClicked ();
		Assert.Equal (MenuManager.MenuState.SELECTION_MENU, MenuManager.state);
		Assert.True (InScene ("SelectionMenu(Clone)"));
	}

	[Fact]
	public void KnockoutFirstEntryDrawsDifferentOpponentsNeverThePlayersTeamAndSavesThem () {
		GameConstants.mySelectedTeam = "Brazil";
		KnockoutLevelsMenuManager menu = KnockoutLevels ();
		Engine.Frame ();
		List<string> drawn = GameConstants.knockoutPlayingTeams;
		Assert.Equal ("Round of 16", menu.matchTitleLabel.text);
		GameConstants.LoadKnockoutStaticVariablesValue ();
		Assert.Equal (drawn, GameConstants.knockoutPlayingTeams);

		for (int draw = 0; draw < 50; draw++) {
			GameModeManager.KnockoutRandomTeamSelection ();
			Assert.Equal (GameConstants.knockoutTotalMatches, new HashSet<string> (GameConstants.knockoutPlayingTeams).Count);
			Assert.DoesNotContain ("Brazil", GameConstants.knockoutPlayingTeams);
		}
	}

	[Fact]
	public void KnockoutWinPaysAndLeadsToTheNextMatch () {
		KnockoutMatchEndMenuManager menu = KnockoutMatchEnd ("Brazil", 0);
		Assert.Equal (GameConstants.coinsEarnKnockoutWin, GameConstants.getCoins ());
		Assert.Equal (GameConstants.coinsEarnKnockoutWin, menu.coinsEarn.GetComponent<NGUICountingLabelScript> ().endingValue);
		Assert.Equal ("2-1", menu.goalsLabel.text);
		Assert.Equal (new[] { "Brazil", "Ghana", "Brazil", "Ghana" }, new[] { menu.team1Label.text, menu.team2Label.text, menu.team1Sprite.spriteName, menu.team2Sprite.spriteName });
		GameConstants.LoadKnockoutStaticVariablesValue ();
		Assert.Equal (1, GameConstants.knockoutMatchNumber);

		Time.timeScale = 0;
		menu.nextMatchButtonClicked ();
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (MenuManager.MenuState.VERSUS_MENU, MenuManager.state);
		Assert.Equal ("MenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void KnockoutFinalWonShowsVictoryAndTheAchievementOnce () {
		KnockoutMatchEnd ("Brazil", 3);
		Assert.True (InScene ("VictoryMenu(Clone)"));
		Assert.True (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.WINKNOCKOUT));
		Assert.Equal (0, GameConstants.knockoutMatchNumber);
		Assert.Empty (GameConstants.knockoutPlayingTeams);
		Assert.Contains ("Analytics event knockoutWin", Engine.log);

		KnockoutMatchEnd ("Brazil", 3);
		Assert.Single (Engine.scene, o => o.name == "AchievementDialog(Clone)");
		Assert.False (InScene ("nextMatchButton"));
	}

	[Fact]
	public void KnockoutLossPaysLessAndQuitResetsTheKnockout () {
		GameConstants.updateCoins (10);
		KnockoutMatchEndMenuManager menu = KnockoutMatchEnd ("Ghana", 1);
		Assert.Equal (10 + GameConstants.coinsEarnKnockoutLose, GameConstants.getCoins ());
		Assert.Equal ("Oops.. Knocked Out.", ToastDialogManager.message);
		Assert.True (InScene ("Toast(Clone)"));
		Assert.True (menu.nextMatchButton == null && menu.restartMatchButton == null);

		GameConstants.SaveKnockoutStaticVariablesValue ();
		MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
		menu.QuitMatchButtonClicked ();
		Assert.Equal (MenuManager.MenuState.MAIN_MENU, MenuManager.state);
		Assert.Equal ("MenuScene", Application.loadedLevelName);
		GameConstants.LoadKnockoutStaticVariablesValue ();
		Assert.Empty (GameConstants.knockoutPlayingTeams);
	}

	[Fact]
	public void QuickMatchWinPaysAndShowsTheMatch () {
		GameConstants.mySelectedTeam = ControllerScript.winningTeam = "Brazil";
		ControllerScript.team2 = "Ghana";
		Score (3, 0);
		MatchEndMenuManager menu = Build<MatchEndMenuManager> (m => m.coinsEarn.gameObject.AddComponent<NGUICountingLabelScript> ());
		Engine.Frame ();
		Assert.Equal (GameConstants.CoinsEarnQuickMatchWin, GameConstants.getCoins ());
		Assert.Equal ("3-0", menu.goalsLabel.text);
		Assert.Equal (new[] { "Brazil", "Ghana", "Brazil", "Ghana" }, new[] { menu.team1Label.text, menu.team2Label.text, menu.team1Sprite.spriteName, menu.team2Sprite.spriteName });

		Time.timeScale = 0;
		menu.restartButtonClicked ();
		Assert.Equal ("GamePlayScene", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
		Time.timeScale = 0;
		menu.QuitMatchButtonClicked ();
		Assert.Equal ("MenuScene", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ToastShowsItsMessageThenGoesEvenWhilePaused () {
		ToastDialogManager.message = "Oops.. Knocked Out.";
		ToastDialogManager toast = Build<ToastDialogManager> ();
		Time.timeScale = 0;
		Engine.Frame ();
		Assert.Equal ("Oops.. Knocked Out.", toast.messageLabel.text);
		Frames (90);
		Assert.True (toast == null);
	}

	[Fact]
	public void CountingLabelCountsUpToItsEndingValue () {
		UILabel label = new GameObject ("Coins").AddComponent<UILabel> ();
		label.gameObject.AddComponent<NGUICountingLabelScript> ().endingValue = 5;
		Frames (3);
		Assert.Equal ("3", label.text);
		Frames (5);
		Assert.Equal ("5", label.text);
	}
}
