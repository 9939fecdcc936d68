using System.Collections.Generic;
using UnityEngine;

public static class GameModeManager {

	public enum GameMode {
		QUICK_MATCH,
		KNOCKOUT,
		TRAINING
	}

	public static GameMode mode;

	static string[] knockoutTitles = { "Round of 16", "Quarter Final", "Semi Final", "Final" };

	// Draws the knockout's opponents from every continent's teams, never the player's own.
	public static void KnockoutRandomTeamSelection () {
		List<string> teams = new List<string> ();
		for (int continent = 1; continent <= 6; continent++) {
			teams.AddRange (LevelSelectionManager.instance.teamsForContinent (continent));
		}
		teams.Remove (GameConstants.mySelectedTeam);
		GameConstants.knockoutPlayingTeams = new List<string> ();
		for (int i = 0; i < GameConstants.knockoutTotalMatches; i++) {
			int pick = Random.Range (0, teams.Count);
			GameConstants.knockoutPlayingTeams.Add (teams [pick]);
			teams.RemoveAt (pick);
		}
		GameConstants.SaveKnockoutStaticVariablesValue ();
	}

	public static string KnockoutMatchTitle (int matchNumber) {
		return knockoutTitles [matchNumber];
	}
}
