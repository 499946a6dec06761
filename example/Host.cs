using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's verbs: clicks, taps, swipes, the back key and waits go in as Unity would deliver
/// them, and Show reads the screen back. Panels are the active objects whose name starts with "Panel_".
/// </summary>
public static class Host {
	const float frame = 1 / 30f;

	/// <summary>
	/// Clicks the first active object of that name with an enabled collider, then runs a frame.
	/// Returns "" when clicked, else a line saying it is not clickable.
	/// </summary>
	public static string Click(string name) {
		if (!UICamera.Click(name))
			return name + " is not clickable";
		EngineLoop.Frame(frame);
		return "";
	}

	public static void Tap() {
		Vector3 centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		EngineLoop.Mouse(true, centre);
		EngineLoop.Frame(frame);
		EngineLoop.Mouse(false, centre);
		EngineLoop.Frame(frame);
	}

	public static void Swipe(bool up) {
		Vector3 start = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		Vector3 end = start + new Vector3(0, up ? 200 : -200, 0);
		EngineLoop.Mouse(true, start);
		EngineLoop.Frame(frame);
		EngineLoop.Mouse(true, end);
		EngineLoop.Frame(frame);
		EngineLoop.Mouse(false, end);
		EngineLoop.Frame(frame);
	}

	// The device's back key.
	public static void Back() {
		EngineLoop.Key(KeyCode.Escape);
		EngineLoop.Frame(frame);
	}

	public static void Wait(float seconds) {
		EngineLoop.Run(seconds);
	}

	/// <summary>
	/// The screen, one item a line: scene, panels, clickable buttons, labels (with their colour when
	/// not white), the sprites laid straight on a panel (the challenge arrow, locks, swipe prompts,
	/// the language flag), logos, fade overlay, camera and the time scale when it is not 1.
	/// </summary>
	public static string Show() {
		List<string> lines = new List<string>();
		lines.Add("scene " + SceneManager.GetActiveScene().buildIndex);

		List<string> panels = new List<string>();
		List<string> buttons = new List<string>();
		List<string> logos = new List<string>();
		List<string> sprites = new List<string>();
		HashSet<string> buttonNames = new HashSet<string>();
		HashSet<GameObject> clickable = new HashSet<GameObject>();
		foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>()) {
			if (HasOnClick(script.GetType()))
				clickable.Add(script.gameObject);
		}
		foreach (Transform t in Object.FindObjectsOfType<Transform>()) {
			GameObject go = t.gameObject;
			if (!go.activeInHierarchy)
				continue;
			if (go.name.StartsWith("Panel_"))
				panels.Add(go.name);
			Collider collider = go.GetComponent<Collider>();
			if (collider != null && collider.enabled && clickable.Contains(go) && buttonNames.Add(go.name))
				buttons.Add(go.name + (Hidden(go) ? " (sprite hidden)" : ""));
			UISprite shown = go.GetComponent<UISprite>();
			if (shown != null && shown.enabled && go.transform.parent != null && go.transform.parent.name.StartsWith("Panel_") && !go.name.StartsWith("Logo"))
				sprites.Add(go.name + (string.IsNullOrEmpty(shown.spriteName) ? "" : ": " + shown.spriteName) + Tint(shown.color));
			if (go.name.StartsWith("Logo")) {
				UITexture texture = go.GetComponent<UITexture>();
				UISprite sprite = go.GetComponent<UISprite>();
				if (texture != null)
					logos.Add(go.name + ": " + Format(texture.color) + (texture.enabled ? "" : " (disabled)"));
				if (sprite != null)
					logos.Add(go.name + ": " + Format(sprite.color) + (sprite.enabled ? "" : " (disabled)"));
			}
		}
		List<string> labels = new List<string>();
		foreach (UILabel label in Object.FindObjectsOfType<UILabel>()) {
			if (label.enabled && label.gameObject.activeInHierarchy && !string.IsNullOrEmpty(label.text))
				labels.Add(label.gameObject.name + ": " + label.text.Replace("\n", "\\n") + Tint(label.color));
		}
		Group(lines, "panels", panels);
		Group(lines, "buttons", buttons);
		Group(lines, "labels", labels);
		Group(lines, "sprites", sprites);
		Group(lines, "logos", logos);

		CameraFade fade = Object.FindObjectOfType<CameraFade>();
		if (fade != null)
			lines.Add("fade: " + Format(fade.overlay));
		Camera camera = Camera.main;
		if (camera != null)
			lines.Add("camera: position " + Format(camera.transform.position) + ", angles " + Format(camera.transform.eulerAngles));
		if (Time.timeScale != 1)
			lines.Add("time scale: " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		return string.Join("\n", lines);
	}

	/// <summary>
	/// Runs one command line and returns what it prints, with the sounds played during it.
	/// </summary>
	public static string Execute(string line) {
		EngineLoop.sounds.Clear();
		string command = line.Trim();
		string verb = command.Split(' ')[0];
		string rest = command.Substring(verb.Length).Trim();
		string output = "";
		float seconds;
		if (verb == "click" && rest.Length > 0)
			output = Click(rest);
		else if (verb == "tap" && rest.Length == 0)
			Tap();
		else if (verb == "swipe" && (rest == "up" || rest == "down"))
			Swipe(rest == "up");
		else if (verb == "back" && rest.Length == 0)
			Back();
		else if (verb == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			Wait(seconds);
		else if (verb == "show" && rest.Length == 0)
			output = Show();
		else
			output = "commands: click NAME, tap, swipe up|down, back, wait SECONDS, show";

		if (EngineLoop.sounds.Count > 0) {
			string sounds = "sounds: " + string.Join(", ", EngineLoop.sounds);
			output = output.Length > 0 ? output + "\n" + sounds : sounds;
		}
		return output;
	}

	// The script declares OnClick (private ones too, as SendMessage finds them).
	static bool HasOnClick(System.Type type) {
		for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType) {
			if (type.GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) != null)
				return true;
		}
		return false;
	}

	// The button has sprites and none of them is enabled.
	static bool Hidden(GameObject button) {
		UISprite[] sprites = button.GetComponentsInChildren<UISprite>();
		foreach (UISprite sprite in sprites) {
			if (sprite.enabled)
				return false;
		}
		return sprites.Length > 0;
	}

	static void Group(List<string> lines, string title, List<string> items) {
		if (items.Count == 0)
			return;
		lines.Add(title + ":");
		foreach (string item in items)
			lines.Add("  " + item);
	}

	// A colour other than white, in brackets: grey (greyed out), red, green, or its channels.
	static string Tint(Color c) {
		if (c == Color.white)
			return "";
		if (c == Color.gray)
			return " (grey)";
		if (c == Color.red)
			return " (red)";
		if (c == Color.green)
			return " (green)";
		return " (" + Format(c) + ")";
	}

	static string Format(Vector3 v) {
		return "(" + Format(v.x) + ", " + Format(v.y) + ", " + Format(v.z) + ")";
	}

	static string Format(Color c) {
		return "RGBA(" + Format(c.r) + ", " + Format(c.g) + ", " + Format(c.b) + ", " + Format(c.a) + ")";
	}

	// Two decimals, and no "-0.00".
	static string Format(float f) {
		return (System.Math.Round(f, 2) + 0.0).ToString("0.00", CultureInfo.InvariantCulture);
	}
}
