/*
 * Fills the country grid with the teams of the selected continent and removes surplus buttons;
 * back returns to the map menu.
 */
using UnityEngine;

public class CountrySelectionMenuListener : MonoBehaviour {

	public GameObject countryButtonsParent;

	// Use this for initialization
	void Start () {

		string[] teamsArray = LevelSelectionManager.instance.teamsForContinent (LevelSelectionManager.instance.selectedMapNumber);
		// Each kept child gets the team name as its sprite, its button sprites and its object
		// name; the button's click handler reads that object name as the opponent. Children past
		// the team count are destroyed, so 8 buttons and 6 teams leave 6.
		for (int i = 0; i < countryButtonsParent.transform.childCount; i++) {
			if(i<teamsArray.Length){
				Debug.Log(teamsArray[i]);
				countryButtonsParent.transform.GetChild(i).gameObject.GetComponent<UISprite>().spriteName = teamsArray[i];
				countryButtonsParent.transform.GetChild(i).gameObject.GetComponent<UIButton>().normalSprite = teamsArray[i]; 
				countryButtonsParent.transform.GetChild(i).gameObject.GetComponent<UIButton>().hoverSprite = teamsArray[i]; 
				countryButtonsParent.transform.GetChild(i).gameObject.GetComponent<UIButton>().pressedSprite = teamsArray[i];
				countryButtonsParent.transform.GetChild(i).gameObject.name = teamsArray[i];

			}else{
				Destroy(countryButtonsParent.transform.GetChild(i).gameObject);
			}
		}
	}

	public void backButtonClicked() {
		GameObject.Instantiate (Resources.Load ("Menus/MapSelectionMenu"));
		Destroy (transform.root.gameObject);
	}

	public void countryFlagButtonClicked(GameObject countryFlag){
	}
}
