using UnityEngine;

public static class AchievementManager {

	public enum AchievementNames {
		UNLOCKKNOCKOUT,
		UNLOCKTOURNAMENT,
		DRAWAMATCH,
		MAKE7GOALS,
		MAKE10GOALS,
		WIN10MATCHES,
		WIN5CONTINOUSMATHCES,
		WINKNOCKOUT,
		WINTOURNAMENT,
		EARN1000COINS
	}

	public static bool IsAchievementUnlock (AchievementNames achievement) {
		return PlayerPrefs.GetInt (achievement.ToString ()) == 1;
	}

	public static void UnlockAchievement (AchievementNames achievement) {
		PlayerPrefs.SetInt (achievement.ToString (), 1);
	}

	public static int getTotalNumberOfAchievementsUnlocked () {
		int unlocked = 0;
		foreach (AchievementNames achievement in System.Enum.GetValues (typeof(AchievementNames))) {
			if (IsAchievementUnlock (achievement)) {
				unlocked++;
			}
		}
		return unlocked;
	}

	// A level for each achievement; once all ten are held, a level for every matchesNeedToUpgradeLevel wins.
	public static int getPlayerLevel () {
		int unlocked = getTotalNumberOfAchievementsUnlocked ();
		int level = 1 + unlocked;
		if (unlocked >= 10) {
			level += ControllerScript.totalNumberOfMatchesWon () / GameConstants.matchesNeedToUpgradeLevel;
		}
		return level;
	}
}
