using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The texts of the chosen language, read from Localization/Language.txt beside the program
/// (lines "key = value").
/// </summary>
public class Localization : MonoBehaviour {
	public static Localization instance;

	/// <summary>
	/// The flag on the language button of the main scene.
	/// </summary>
	public UISprite languageIcon;

	private string languageName;
	private Dictionary<string, string> texts = new Dictionary<string, string>();

	/// <summary>
	/// Setting it loads that language's file. A language with no file gets the English texts.
	/// </summary>
	public string currentLanguage {
		get { return languageName; }
		set {
			languageName = value;
			string folder = Path.Combine(System.AppContext.BaseDirectory, "Localization");
			string file = Path.Combine(folder, value + ".txt");
			if (!File.Exists(file)) {
				file = Path.Combine(folder, "English.txt");
			}
			texts.Clear();
			foreach (string line in File.ReadAllLines(file)) {
				int split = line.IndexOf('=');
				if (split > 0) {
					texts[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
				}
			}
		}
	}

	void Awake () {
		instance = this;
		if (PlayerPrefs.HasKey("Language")) {
			currentLanguage = PlayerPrefs.GetString("Language");
		}
		else {
			currentLanguage = "English";
		}
	}

	void Start () {
		// A saved language is applied as choosing it does: its font and, in the main scene, its flag.
		if (PlayerPrefs.HasKey("Language")) {
			StartCoroutine("LoadFont", currentLanguage);
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 1) {
				languageIcon.spriteName = Flag(currentLanguage);
			}
		}
	}

	// The flag sprite of each language, as the language buttons set it.
	static string Flag (string language) {
		switch (language) {
		case "Chinese": return "china_square_icon_64";
		case "HongKong": return "hong_kong_square_icon_64";
		case "Taiwan": return "republic_of_china_square_icon_64";
		case "Japanese": return "japan_square_icon_64";
		case "Mexico": return "mexico_square_icon_64";
		case "Spanish": return "spain_square_icon_64";
		case "French": return "france_square_icon_64";
		case "German": return "germany_square_icon_64";
		case "Italian": return "italy_square_icon_64";
		default: return "united_states_of_america_square_icon_64";
		}
	}

	/// <summary>
	/// The text for key, or the key itself when the language has none.
	/// </summary>
	public string Get (string key) {
		string text;
		if (texts.TryGetValue(key, out text)) {
			return text;
		}
		return key;
	}

	/// <summary>
	/// Started by name with the language: every label in the scene, inactive ones too, gets that
	/// language's font.
	/// </summary>
	public IEnumerator LoadFont (string language) {
		foreach (UILabel label in FindObjectsOfType<UILabel>(true)) {
			label.font = language + "Font";
		}
		yield break;
	}
}
