/*
 * Maps six continent buttons to numbers 1 to 6 and opens the country selection menu for the chosen
 * one. Back notifies the ad controller, if one is found, and returns to the main menu.
 */
using UnityEngine;

public class MapSelectionMenuListener : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}

	public void oneButtonClicked() {
		openTeamSelectionMenuForContinent(1);
	}

	public void twoButtonClicked() {
		openTeamSelectionMenuForContinent(2);
	}
	
	public void threeButtonClicked() {
		openTeamSelectionMenuForContinent(3);
	}
	
	public void fourButtonClicked() {
		openTeamSelectionMenuForContinent(4);
	}

	public void fiveButtonClicked() {
		openTeamSelectionMenuForContinent(5);
	}

	public void sixButtonClicked() {
		openTeamSelectionMenuForContinent(6);
	}

	public void backButtonClicked(){
		GameObject obj = GameObject.FindGameObjectWithTag("UI");
		if (obj != null) {
			AdConstants.currentState = AdConstants.States.OnMainMenu;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();
		}

		GameObject.Instantiate (Resources.Load ("Menus/MainMenu"));
		Destroy (transform.root.gameObject);
	}

	/// <summary>
	/// The prefab is created before selectedMapNumber is set. The country menu reads the number in
	/// its Start, which Unity runs after this call returns, so it sees the new value.
	/// </summary>
	private void openTeamSelectionMenuForContinent(int continentNumber) {
		GameObject.Instantiate (Resources.Load ("Menus/CountrySelectionMenu"));
		LevelSelectionManager.instance.selectedMapNumber = continentNumber;
		Destroy (transform.root.gameObject);
	}
}
