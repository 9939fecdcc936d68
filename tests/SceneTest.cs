/*
 * Sets up the common ground for scene tests: the constructor resets the engine and the static
 * menu, mode and controller fields, which otherwise survive from one test to the next. Build
 * copies a prefab's shape by hanging every object or component field on a named child before the
 * script wakes.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is global state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts on an empty scene with nothing stored, as the game's first start.
public abstract class SceneTest {

	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every test.
	/// </summary>
	protected SceneTest () {
		Engine.Reset ();
		MenuManager.state = MenuManager.previousState = MenuManager.MenuState.MAIN_MENU;
		GameModeManager.mode = GameModeManager.GameMode.QUICK_MATCH;
		GameConstants.mySelectedTeam = ControllerScript.team2 = ControllerScript.winningTeam = string.Empty;
		GameConstants.knockoutMatchNumber = 0;
		GameConstants.knockoutPlayingTeams.Clear ();
		ControllerScript.sprintEnabled = ControllerScript.playerPassEnabled = ControllerScript.playerKickEnabled = false;
		ControllerScript.playerGoldenShoeEnabled = ControllerScript.playerForceSnatchEnabled = false;
	}

	// A script on the root of its prefab: each object or widget field holds a child of the root,
	// filled before Awake; fill adds what a prefab holds beyond that.
	protected static T Build<T> (System.Action<T> fill = null) where T : MonoBehaviour, new () {
		GameObject root = new GameObject (typeof(T).Name);
		// The root stays inactive while fields are filled, so the script's Awake, which runs when
		// it is activated, already sees them.
		root.SetActive (false);
		T script = root.AddComponent<T> ();
		foreach (FieldInfo field in typeof(T).GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			if (field.FieldType == typeof(GameObject)) {
				field.SetValue (script, Child (root, field.Name));
			} else if (field.FieldType.IsSubclassOf (typeof(Component))) {
				GameObject holder = Child (root, field.Name);
				// AddComponent<T> is generic, so reflection builds it for the field's type on that
				// field's own child.
				field.SetValue (script, typeof(GameObject).GetMethod ("AddComponent").MakeGenericMethod (field.FieldType).Invoke (holder, null));
			} else if (field.FieldType.IsSubclassOf (typeof(Object))) {
				// Other UnityEngine.Object fields that are not components get a bare instance;
				// fields of any other type keep their default.
				field.SetValue (script, System.Activator.CreateInstance (field.FieldType));
			}
		}
		if (fill != null) {
			fill (script);
		}
		root.SetActive (true);
		return script;
	}

	protected static GameObject Child (GameObject parent, string name) {
		GameObject child = new GameObject (name);
		child.transform.parent = parent.transform;
		return child;
	}

	protected static UISprite[] Sprites (GameObject parent, int count) {
		UISprite[] sprites = new UISprite[count];
		for (int i = 0; i < count; i++) {
			sprites [i] = Child (parent, "sprite" + i).AddComponent<UISprite> ();
		}
		return sprites;
	}

	/// <summary>
	/// The default step is 1/30 s, so 30 frames make one second.
	/// </summary>
	protected static void Frames (int count, float deltaTime = 1f / 30) {
		for (int i = 0; i < count; i++) {
			Engine.Frame (deltaTime);
		}
	}

	protected static bool InScene (string name) {
		return Engine.scene.Exists (o => o.name == name);
	}

	protected static void AdControllerOnUI () {
		// The AdController goes on an object tagged UI, where the menu code is expected to find
		// it.
		new GameObject ("UI") { tag = "UI" }.AddComponent<AdController> ();
	}

	protected static void Score (int local, int visiting) {
		// Scores are set on an InGameState_Script on the object tagged MainCamera.
		GameObject camera = new GameObject ("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera> ();
		InGameState_Script state = camera.AddComponent<InGameState_Script> ();
		state.score_local = local;
		state.score_visiting = visiting;
	}
}
