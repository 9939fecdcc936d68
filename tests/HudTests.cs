using UnityEngine;
using Xunit;

public class HudTests : SceneTest {

	static HudButtonListener Hud () {
		return Build<HudButtonListener> (hud => {
			hud.sprintButton.gameObject.AddComponent<UIButton> ();
			hud.goldenShoeButton.gameObject.AddComponent<UIButton> ();
			hud.goldenShoeButton.spriteName = "goldenShoeNormal";
		});
	}

	[Fact]
	public void InMatchLabelsShowTheTeamsScoreAndShield () {
		GameConstants.mySelectedTeam = "Brazil";
		ControllerScript.team2 = "Ghana";
		PlayerPrefs.SetString ("local", "Brazil");
		Score (2, 1);
		UILabel team1 = new GameObject ("Team1Name").AddComponent<UILabel> ();
		UILabel team2 = new GameObject ("Team2Name").AddComponent<UILabel> ();
		UILabel score = new GameObject ("Score").AddComponent<UILabel> ();
		SpriteRenderer shield = new GameObject ("Shield").AddComponent<SpriteRenderer> ();
		team1.gameObject.AddComponent<HudScript> ();
		team2.gameObject.AddComponent<HudScript> ();
		score.gameObject.AddComponent<ScoreHUD> ();
		shield.gameObject.AddComponent<SetShield> ().localOrVisiting = "local";
		Engine.Frame ();
		Assert.Equal ("Brazil", team1.text);
		Assert.Equal ("Ghana", team2.text);
		Assert.Equal ("2 - 1", score.text);
		Assert.Equal ("Shield_Brazil", shield.sprite.name);
	}

	[Fact]
	public void HudStartHidesScoresInTrainingAndShowsTheSnatchCount () {
		GameModeManager.mode = GameModeManager.GameMode.TRAINING;
		GameObject scores = new GameObject ("Scores") { tag = "HudScores" };
		StoreItemsManagerScript.perfectSnatchAvailableCount = 3;
		HudButtonListener hud = Hud ();
		Engine.Frame ();
		Assert.False (scores.activeSelf);
		Assert.Equal ("3", hud.perfectSnatchCounterLabel.text);
		Assert.False (hud.kamcordReplayButton.gameObject.activeSelf);
	}

	[Fact]
	public void SprintFillsWhileHeldAndDrainsAfter () {
		HudButtonListener hud = Hud ();
		Engine.Frame (1);
		hud.sprintButtonPressed ();
		Engine.Frame (1);
		Assert.True (ControllerScript.sprintEnabled);
		Assert.Equal (0.7f, hud.sprintSlider.value, 3);
		hud.sprintButtonReleased ();
		Engine.Frame (1);
		Assert.False (ControllerScript.sprintEnabled);
		Assert.Equal (0.9f, hud.sprintSlider.value, 3);
	}

	[Fact]
	public void AFullSprintBarForcesARelease () {
		HudButtonListener hud = Hud ();
		Engine.Frame (1);
		hud.sprintButtonPressed ();
		Frames (4, 1);
		Assert.False (ControllerScript.sprintEnabled);
		Engine.Frame (1);
		hud.sprintButtonPressed ();
		Engine.Frame (1);
		Assert.Equal (0.4f, hud.sprintSlider.value, 3);
		Assert.False (ControllerScript.sprintEnabled);

		ControllerScript.playerGoldenShoeEnabled = true;
		hud.sprintButtonPressed ();
		Assert.True (ControllerScript.sprintEnabled);
		hud.sprintButtonReleased ();
		Assert.False (ControllerScript.sprintEnabled);
	}

	[Fact]
	public void KickShootsOnlyWithTheBallAndPassPasses () {
		HudButtonListener hud = Hud ();
		hud.sphere.owner = new GameObject ("Opponent") { tag = "PlayerTeam2" };
		hud.kickButtonPressed ();
		Assert.True (hud.sphere.pressiPhoneShootButton);
		hud.kickButtonReleased ();
		Assert.False (hud.sphere.pressiPhoneShootButton);
		Assert.False (ControllerScript.playerKickEnabled);

		hud.sphere.owner = new GameObject ("Player") { tag = "PlayerTeam1" };
		hud.kickButtonReleased ();
		Assert.True (ControllerScript.playerKickEnabled);
		Engine.keysHeld.Add ("a");
		Engine.Frame ();
		Assert.True (hud.sphere.pressiPhoneShootButton);
		hud.passButtonPressed ();
		Assert.True (ControllerScript.playerPassEnabled);
	}

	[Fact]
	public void GoldenShoeSwitchesWhenBoughtAndOffersItOtherwise () {
		HudButtonListener hud = Hud ();
		UIButton sprint = hud.sprintButton.GetComponent<UIButton> ();
		hud.goldenShoeButtonPressed ();
		Assert.True (InScene ("UnlimitedEnergyDialog(Clone)"));
		Assert.False (ControllerScript.playerGoldenShoeEnabled);

		PlayerPrefs.SetInt ("isUnlimitedEnergyUnlocked", 1);
		hud.goldenShoeButtonPressed ();
		Assert.True (ControllerScript.playerGoldenShoeEnabled);
		Assert.Equal ("goldenShoePressed", hud.goldenShoeButton.spriteName);
		Assert.Equal (new[] { "goldenButton", "goldenButton" }, new[] { sprint.normalSprite, sprint.pressedSprite });
		hud.goldenShoeButtonPressed ();
		Assert.False (ControllerScript.playerGoldenShoeEnabled);
		Assert.Equal (new[] { "normalButton", "normalButton" }, new[] { sprint.normalSprite, sprint.pressedSprite });
	}

	[Fact]
	public void SnatchSpendsOneOrOffersMore () {
		StoreItemsManagerScript.perfectSnatchAvailableCount = 1;
		HudButtonListener hud = Hud ();
		Engine.Frame ();
		hud.sphere.owner = new GameObject ("Player") { tag = "PlayerTeam1" };
		hud.snatchButtonClicked ();
		Assert.False (ControllerScript.playerForceSnatchEnabled);

		hud.sphere.owner = null;
		hud.snatchButtonClicked ();
		Assert.True (ControllerScript.playerForceSnatchEnabled);
		Assert.Equal (0, StoreItemsManagerScript.perfectSnatchAvailableCount);
		Assert.Equal ("0", hud.perfectSnatchCounterLabel.text);
		hud.snatchButtonClicked ();
		Assert.True (InScene ("PerfectSnatchDialog(Clone)"));
	}

	[Fact]
	public void UnlimitedSnatchNeedsNoCounter () {
		PlayerPrefs.SetInt ("isPerfectSnatchUnlocked", 1);
		HudButtonListener hud = Hud ();
		Engine.Frame ();
		Assert.True (hud.perfectSnatchCounterLabel == null);
		hud.snatchButtonClicked ();
		Assert.True (ControllerScript.playerForceSnatchEnabled);
		Assert.False (InScene ("PerfectSnatchDialog(Clone)"));
	}

	[Fact]
	public void PauseOpensThePauseMenuUnlessPaused () {
		AdControllerOnUI ();
		HudButtonListener hud = Hud ();
		Time.timeScale = 0;
		hud.pauseButtonClicked ();
		Assert.False (InScene ("PauseMenu(Clone)"));
		Time.timeScale = 1;
		hud.pauseButtonClicked ();
		Assert.True (InScene ("PauseMenu(Clone)"));
		Assert.Contains ("Ad state OnPause", Engine.log);
	}

	[Fact]
	public void ReplayNoticeAndJoystickButtons () {
		HudButtonListener hud = Hud ();
		Engine.Frame ();
		hud.showReplayButton ();
		Assert.True (hud.kamcordReplayButton.gameObject.activeSelf);
		hud.hideReplayButton ();
		Assert.False (hud.kamcordReplayButton.gameObject.activeSelf);
		hud.showKamcordReplay ();
		Assert.Contains ("Replay view opens", Engine.log);

		hud.notificationLabel.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
		hud.showNotificationLabelForText ("Goal!", 0.5f);
		Assert.Equal ("Goal!", hud.notificationLabel.text);
		Assert.Equal (0, hud.notificationLabel.transform.localScale.x);
		hud.joystickDummyButtonClicked ();
		Assert.False (hud.joystickDummyButton.activeSelf);
	}
}
