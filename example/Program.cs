// Does the engine's part for the menu scene: builds its objects, runs frames, fills the main menu
// that MenuManager opens as its prefab would hold it, presses Play and shows where that leads.
using UnityEngine;

class Program {
	static void Main () {
		new GameObject ("MenuManager").AddComponent<MenuManager> ();
		new GameObject ("UI") { tag = "UI" }.AddComponent<AdController> ();
		Engine.Frame ();

		GameObject mainMenu = Engine.scene.Find (o => o.name == "MainMenu(Clone)");
		mainMenu.AddComponent<UIPanel> ();
		MainMenuListener listener = mainMenu.AddComponent<MainMenuListener> ();
		listener.moreGamesButton = new GameObject ("MoreGamesButton");
		listener.moreGamesButton.transform.parent = mainMenu.transform;
		Engine.Frame ();

		System.Console.WriteLine ("Play pressed");
		listener.PlayButtonClicked ();
		int frames = 0;
		while (mainMenu) {
			Engine.Frame ();
			frames++;
		}
		System.Console.WriteLine ("The main menu faded out in " + frames + " frames; the scene holds:");
		foreach (GameObject obj in Engine.scene) {
			System.Console.WriteLine ("  " + obj.name);
		}
		System.Console.WriteLine ("MenuManager.state " + MenuManager.state + ", previousState " + MenuManager.previousState);
	}
}
