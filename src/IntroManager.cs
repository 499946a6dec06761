using UnityEngine;
using System.Collections;

/// <summary>
/// The intro scene: the language choice on the first start, then the story, one text per
/// Button_ContinueCutscene press, then the main scene.
/// </summary>
public class IntroManager : MonoBehaviour {
	public static IntroManager instance;

	public UILabel story;
	public GameObject languagePanel;
	public GameObject continueButton;

	void Awake () {
		instance = this;
	}

	void Start () {
		// With a language saved the story begins at once; else the language panel asks first and
		// its buttons start CloseLanguage.
		if (PlayerPrefs.HasKey("Language")) {
			StartCoroutine("CloseLanguage");
		}
		else {
			languagePanel.SetActive(true);
			continueButton.SetActive(false);
		}
	}

	public IEnumerator CloseLanguage () {
		languagePanel.SetActive(false);
		continueButton.SetActive(true);
		story.text = Localization.instance.Get("cutscene2");
		yield break;
	}

	public IEnumerator Cutscene2 () {
		story.text = Localization.instance.Get("cutscene3");
		yield break;
	}

	public IEnumerator Cutscene3 () {
		story.text = Localization.instance.Get("cutscene4");
		yield break;
	}

	public IEnumerator LoadGame () {
		UnityEngine.SceneManagement.SceneManager.LoadScene(1);
		yield break;
	}
}
