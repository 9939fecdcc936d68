/*
 * On click, takes this button's object name, set by the country menu, as the opponent team, stores
 * it and loads gameplay.
 */
using UnityEngine;

public class CountrySelectionButtonListener : MonoBehaviour {
   
	
	void Start () {
	
	}

	void OnClick(){
		LevelSelectionManager.instance.selectedOponentCountry = gameObject.name;
		ControllerScript.team2 = gameObject.name;
		Debug.Log("--->>>> "+LevelSelectionManager.instance.selectedOponentCountry);
		ControllerScript.LoadGamePlayScene();
	}
}
