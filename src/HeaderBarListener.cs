using UnityEngine;

/// <summary>
/// Fills the header bar once at start and sends the more-games button to the ad controller.
/// </summary>
public class HeaderBarListener : MonoBehaviour {

	public UISprite teamFlag;
	public UILabel coinsLabel;
	public UILabel levelLabel;
	public UILabel achievementsLabel;

	void Awake(){
	}

	void Start(){
		// With no team chosen yet, the flag is hidden rather than given an empty sprite name.
		if (GameConstants.mySelectedTeam == string.Empty) {
			teamFlag.gameObject.SetActive(false);
		} else {
			teamFlag.GetComponent<UISprite>().spriteName = GameConstants.mySelectedTeam;
		}
		coinsLabel.text = GameConstants.getCoins ().ToString ();
		levelLabel.text = AchievementManager.getPlayerLevel().ToString ();
		achievementsLabel.text = ""+AchievementManager.getTotalNumberOfAchievementsUnlocked()+" of 10";
	}

	public void MoreGamesButtonClicked()
	{
		GameObject obj = GameObject.FindGameObjectWithTag("UI");
		// The ad controller is looked up by the UI tag; nothing happens if no such object exists.
		if (obj != null) {
			AdConstants.currentState = AdConstants.States.OnMoreGames;
			obj.GetComponent<AdController> ().ChangeState ();
		}
	}
}
