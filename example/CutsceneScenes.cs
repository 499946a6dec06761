/*
 * Builds the seven cutscene-viewer scenes in code. Register empties EngineLoop.scenes and adds one
 * builder delegate per cutscene, so the order of the Add calls gives each scene its index. Every
 * builder goes through Scene<T>, which makes the main camera, its "Camera" path, the four shared
 * Cutscene_Play buttons and the cutscene's component, then adds the points and extra paths that
 * cutscene reads. Point and Path only create named GameObjects, and Path wraps its nodes in an
 * iTweenPath found by pathName.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The cutscene viewer's seven scenes, build index 0..6 for Cutscene1..Cutscene7. Each has the main
/// camera, the Cutscene_Play buttons, its cutscene's component and the paths it follows. The art is
/// blank placeholders.
/// </summary>
public static class CutsceneScenes {

	public static void Register() {
		// Clearing first means a second call to Register replaces the list rather than appending
		// another seven builders.
		EngineLoop.scenes.Clear();

		EngineLoop.scenes.Add(() => {
			// The first camera node is also the camera's start position. The player object starts
			// on PlayerPath's first node, (-4, 0, -4).
			Cutscene1 cutscene = Scene<Cutscene1>(new Vector3(0, 4, -12), new Vector3(6, 3, -6), new Vector3(8, 2, 2), new Vector3(4, 3, 8));
			cutscene.focalPoint = Point("FocalPoint", new Vector3(0, 1, 0));
			cutscene.player = Point("Player", new Vector3(-4, 0, -4)).gameObject;
			Path("PlayerPath", new Vector3(-4, 0, -4), new Vector3(0, 0, 0), new Vector3(4, 0, 6), new Vector3(6, 0, 14));
		});
		EngineLoop.scenes.Add(() => {
			Scene<Cutscene2>(new Vector3(0, 10, -20), new Vector3(0, 8, -10), new Vector3(0, 6, 0));
		});
		EngineLoop.scenes.Add(() => {
			Cutscene3 cutscene = Scene<Cutscene3>(new Vector3(-6, 2, -8), new Vector3(-2, 2, -6), new Vector3(2, 3, -6));
			cutscene.focalPoint = Point("FocalPoint", new Vector3(0, 2, 0));
			cutscene.pointLight = Point("Point Light", new Vector3(0, 5, 0)).gameObject.AddComponent<Light>();
			cutscene.pointLight.intensity = 0.5f;
			cutscene.nimus = Point("Nimus", new Vector3(0, 0, 0)).gameObject;
			cutscene.nimus.AddComponent<Animation>();
		});
		EngineLoop.scenes.Add(() => {
			// A single node, so this camera path holds only its start, (0, 3, -15).
			Cutscene4 cutscene = Scene<Cutscene4>(new Vector3(0, 3, -15));
			cutscene.dragon = Point("Dragon", new Vector3(-20, 10, 20)).gameObject;
			// The path object is named "Path_Dragon", so it stays apart from the "Dragon" point;
			// the path starts where the dragon stands.
			Path("Dragon", new Vector3(-20, 10, 20), new Vector3(-5, 6, 10), new Vector3(5, 4, 5), new Vector3(20, 8, 15));
		});
		EngineLoop.scenes.Add(() => {
			Scene<Cutscene5>(new Vector3(0, 2, -10), new Vector3(5, 3, 0), new Vector3(0, 4, 10), new Vector3(-5, 3, 0));
		});
		EngineLoop.scenes.Add(() => {
			Cutscene6 cutscene = Scene<Cutscene6>(new Vector3(10, 3, -10), new Vector3(0, 4, -12), new Vector3(-10, 3, -10));
			cutscene.focalPoint = Point("FocalPoint", new Vector3(0, 1, 0));
		});
		EngineLoop.scenes.Add(() => {
			Cutscene7 cutscene = Scene<Cutscene7>(new Vector3(0, 2, -8), new Vector3(3, 2, -5), new Vector3(5, 3, 0));
			cutscene.focalPoint = Point("FocalPoint", new Vector3(0, 1, 0));
			cutscene.clockGnome = Point("ClockGnome", new Vector3(-3, 0, 0)).gameObject;
			Path("Gnome", new Vector3(-3, 0, 0), new Vector3(-1, 0, 2), new Vector3(1, 0, 3));
		});
	}

	// The parts every scene has: the camera at the start of its "Camera" path, the four buttons
	// and the cutscene's component.
	static T Scene<T>(params Vector3[] cameraPath) where T : MonoBehaviour {
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		// cameraPath needs at least one node or this index throws, and every call here passes one
		// or more.
		camera.transform.position = cameraPath[0];
		Path("Camera", cameraPath);

		Transform panel = new GameObject("Panel_Cutscene").transform;
		string[] names = { "Play", "NextScene", "PreviousScene", "Restart" };
		string[] texts = { "Play", "Next", "Previous", "Restart" };
		GameObject[] buttons = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			buttons[i] = new GameObject(names[i]);
			buttons[i].transform.parent = panel;
			// x = -300 + 200 * i places Play, Next, Previous and Restart at x -300, -100, 100 and
			// 300, all at y -280.
			buttons[i].transform.localPosition = new Vector3(-300 + 200 * i, -280, 0);
			buttons[i].AddComponent<BoxCollider>();
			GameObject sprite = new GameObject("Sprite_" + names[i]);
			sprite.transform.parent = buttons[i].transform;
			sprite.AddComponent<UISprite>().spriteName = "Button";
			GameObject label = new GameObject("Label_" + names[i]);
			label.transform.parent = buttons[i].transform;
			label.AddComponent<UILabel>().text = texts[i];
		}
		// The array is handed out only after all four buttons exist, so each Cutscene_Play holds
		// the same full set of four.
		foreach (GameObject button in buttons)
			button.AddComponent<Cutscene_Play>().buttons = buttons;

		// The component's GameObject is named after the type, e.g. "Cutscene3".
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}

	static Transform Point(string name, Vector3 position) {
		Transform point = new GameObject(name).transform;
		point.position = position;
		return point;
	}

	static void Path(string name, params Vector3[] nodes) {
		iTweenPath path = new GameObject("Path_" + name).AddComponent<iTweenPath>();
		path.pathName = name;
		path.nodes = new List<Vector3>(nodes);
	}
}
