using UnityEngine;

public static class ControllerScript {

	public static string team2 = string.Empty;
	public static string winningTeam = string.Empty;

	public static bool sprintEnabled;
	public static bool playerPassEnabled;
	public static bool playerKickEnabled;
	public static bool playerGoldenShoeEnabled;
	public static bool playerForceSnatchEnabled;

	public static bool isSoundOn () {
		return PlayerPrefs.GetInt ("isSoundOn", 1) == 1;
	}

	public static int totalNumberOfMatchesPlayed () {
		return PlayerPrefs.GetInt ("totalNumberOfMatchesPlayed");
	}

	public static int totalNumberOfMatchesWon () {
		return PlayerPrefs.GetInt ("totalNumberOfMatchesWon");
	}

	public static void LoadGamePlayScene () {
		Application.LoadLevel ("GamePlayScene");
	}

	public static void LoadMenuScene () {
		Application.LoadLevel ("MenuScene");
	}

	public static void userHasRatedApp () {
		PlayerPrefs.SetInt ("userHasRatedApp", 1);
		Application.OpenURL ("market://details?id=" + Application.bundleIdentifier);
	}
}
