// Stand-ins for the outside services the scripts reach: Unity Ads (named, not called), the ad
// controller, the analytics service and the replay recorder. Each logs what it is asked to do.
using UnityEngine;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
	}
}

public class AdController : MonoBehaviour {
	public void ChangeState () {
		Debug.Log ("Ad state " + AdConstants.currentState);
	}
}

public static class GameAnalyticsManager {
	public static void SendCustomEvent (string eventName) {
		Debug.Log ("Analytics event " + eventName);
	}
}

public static class Kamcord {
	public static void ShowView () {
		Debug.Log ("Replay view opens");
	}
}
