using UnityEngine;

// The stored purchases; nothing in these scripts buys them.
public static class StoreItemsManagerScript {

	public static bool isPerfectSnatchUnlocked () {
		return PlayerPrefs.GetInt ("isPerfectSnatchUnlocked") == 1;
	}

	public static bool isUnlimitedEnergyUnlocked () {
		return PlayerPrefs.GetInt ("isUnlimitedEnergyUnlocked") == 1;
	}

	public static int perfectSnatchAvailableCount {
		get { return PlayerPrefs.GetInt ("perfectSnatchAvailableCount"); }
		set { PlayerPrefs.SetInt ("perfectSnatchAvailableCount", value); }
	}
}
