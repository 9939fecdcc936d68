using System.Collections.Generic;
using UnityEngine;

public static class GameConstants {

	public const int CoinsEarnQuickMatchWin = 100;
	public const int coinsEarnKnockoutWin = 200;
	public const int coinsEarnKnockoutLose = 50;
	public const int matchesNeedToUpgradeLevel = 10;

	// Round of 16, quarter final, semi final and final.
	public const int knockoutTotalMatches = 4;

	public static string mySelectedTeam = string.Empty;
	public static int knockoutMatchNumber;
	public static List<string> knockoutPlayingTeams = new List<string> ();

	public static void loadMySelectedTeam () {
		mySelectedTeam = PlayerPrefs.GetString ("mySelectedTeam");
	}

	public static int getCoins () {
		return PlayerPrefs.GetInt ("coins");
	}

	public static void updateCoins (int coins) {
		PlayerPrefs.SetInt ("coins", coins);
	}

	public static void SaveKnockoutStaticVariablesValue () {
		PlayerPrefs.SetInt ("knockoutMatchNumber", knockoutMatchNumber);
		PlayerPrefs.SetString ("knockoutPlayingTeams", string.Join (",", knockoutPlayingTeams));
	}

	public static void LoadKnockoutStaticVariablesValue () {
		knockoutMatchNumber = PlayerPrefs.GetInt ("knockoutMatchNumber");
		string teams = PlayerPrefs.GetString ("knockoutPlayingTeams");
		knockoutPlayingTeams = teams == string.Empty ? new List<string> () : new List<string> (teams.Split (','));
	}

	public static void KnockoutQuitAndResetStaticVariables () {
		knockoutMatchNumber = 0;
		knockoutPlayingTeams.Clear ();
		SaveKnockoutStaticVariablesValue ();
	}

	public static void showRecording () {
		Kamcord.ShowView ();
	}
}
