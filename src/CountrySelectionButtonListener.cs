using UnityEngine;

public class CountrySelectionButtonListener : MonoBehaviour {
   
	
	void Start () {
	
	}

	void OnClick(){
		LevelSelectionManager.instance.selectedOponentCountry = gameObject.name;
		Debug.Log("--->>>> "+LevelSelectionManager.instance.selectedOponentCountry);
		ControllerScript.LoadGamePlayScene();
	}
}
