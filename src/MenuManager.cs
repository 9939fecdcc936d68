using UnityEngine;

public class MenuManager : MonoBehaviour {

	public enum MenuState {
		MAIN_MENU,
		SELECTION_MENU,
		TEAM_SELECTION_MENU,
		STORE_MENU,
		ACHIEVEMENT_MENU,
		STADIUM_SELECTION_MENU,
		VERSUS_MENU
	}

	public static MenuState state;
	public static MenuState previousState;

	// One menu a state, in the order of MenuState.
	static string[] menus = { "Menus/MainMenu", "Menus/SelectionMenu", "Menus/TeamSelectMenu", "Menus/StoreMenu",
		"Menus/PlayerAchievementsMenu", "Menus/StadiumSelectMenu", "Menus/VersusMenu" };

	void Start () {
		Instantiate (Resources.Load (menus [(int)state]));
	}

	public static void setVisibleAnimated (GameObject widget) {
		iTween.ScaleFrom (widget, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", 0.5f, "EaseType", "easeOutBack"));
	}
}
