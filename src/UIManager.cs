using UnityEngine;
using System.Collections;

/// <summary>
/// Holds the menu panels and screen objects the buttons work on, and opens and closes the panels.
/// UIPanels: 0 main, 1 menu, 2 store, 3 armour, 4 weapons, 5 stats, 6 options, 7 abilities,
/// 8 challenges, 9 characters, 10 game, 11 pause, 12 game over, 13 cutscene, 14 new game,
/// 15 languages, 16 level complete, 17 quit, 18 daily reward.
/// </summary>
public class UIManager : MonoBehaviour {
	public static UIManager instance;

	public GameObject[] UIPanels;

	// 0 Button_Play, 1 Button_Menu, 2 logo texture, 3 Button_NewGame, 4 logo sprite,
	// 5 Button_SetLocalization, 6 Button_StoreMenu.
	public GameObject[] mainUIAssets;
	// 0..2 store pages (0 has the GUI_Position), 3 and 4 the tabs.
	public Transform[] storeAssets;

	// Armour upgrade: 0 the panel, 1-7 and 11-13 its labels, 9 its Yes button (greyed at the top
	// level), 10 the button Button_Armor turns back on.
	public GameObject[] armorUpgrades;
	public GameObject[] iconArmor;
	public GameObject[] armorLabels;
	public GameObject armorParticle;
	public Camera armorCam;
	public GameObject armorViewCam;
	public Collider[] armorButtonColliders;
	public int armorCountSting;
	public int armorCountLioness;

	// Weapons screen: Sting 0-5, Lioness 6-17 in pairs.
	public GameObject[] weapons;
	public UILabel[] weaponLabels;
	public int weaponCount;

	// Hero models wearing the saved pieces: armour Sting 0-2, Lioness 3-5; weapons Sting 0-5,
	// Lioness 6-11.
	public GameObject[] armorModels;
	public GameObject[] weaponModels;

	// Characters screen: icons 0 Sting, 1 Lioness; locks[1] the middle icon's lock.
	public GameObject[] characterIcon;
	public UILabel characterTitle;
	public GameObject[] locks;
	public Collider selectCharacter;
	public int positionInt;

	// Abilities screen: 0 Protection, 1 FrenziedBlade, 2 KingOfThieves, 3 SwiftRunner,
	// 4 FavorOfGods, 5 Faedora.
	public UILabel[] ability;
	public GameObject[] abilityParticles;
	public Transform abilityViewCam;
	public GameObject abilitySetPanel;
	public Collider[] abilityButtonColliders;
	public Camera abilityCam;
	public string newAbility;

	// 0 bonus page, 1 legendary page (GUI_Position), 2 legendary tab, 3 bonus tab.
	public GameObject[] challengePanel;

	// New game: 0 title, 1 Yes/No confirm, 2 Button_Sting, 3 Button_Lioness. choosePlayer holds
	// the two hero models, 0 Lioness and 1 Sting.
	public GameObject[] newGameAssets;
	public GameObject choosePlayer;

	// 0 pause button with ProVersion, 1 without.
	public GameObject[] pauseButtons;
	// 0 buttons, 1 backdrop, 2 menu confirm, 3 restart confirm.
	public GameObject[] pauseUIPanel;
	// 0 options, 1 credits.
	public GameObject[] optionsPanels;
	// 0 Sensitivity, 1 MusicVolume, 2 SoundVolume.
	public UISlider[] optionSliders;
	// MostCoins, TotalCoinsStat, TotalKills, TotalGames, ChallengeScore.
	public UILabel[] statLabels;

	// 0 countdown, 1 not enough gems, 2 revive offer, 3 results, 4 skip confirm, 5 level up,
	// 6 spare, 7 level-3 notice.
	public GameObject[] gameOverPanels;
	public GameObject[] gameOverAssets;
	public bool canGetGem;
	public bool canShowGem;
	public bool canSkipRevive;
	public bool revive;
	public bool resumeTutorial;

	// 0 first attack, 4 rage.
	public GameObject[] tutorialObjects;

	public bool is960x640;
	public bool is1024x768;
	public bool is1136x640;
	public bool is600x1024;
	public bool is1200x1920;
	public bool is480x800;
	public bool is720x1280;

	void Awake () {
		instance = this;

		is960x640 = Screen.width == 960 && Screen.height == 640;
		is1024x768 = Screen.width == 1024 && Screen.height == 768;
		is1136x640 = Screen.width == 1136 && Screen.height == 640;
		is600x1024 = Screen.width == 600 && Screen.height == 1024;
		is1200x1920 = Screen.width == 1200 && Screen.height == 1920;
		is480x800 = Screen.width == 480 && Screen.height == 800;
		is720x1280 = Screen.width == 720 && Screen.height == 1280;
	}

	void Start () {
		// A returning player's hero wears the saved pieces and keeps the saved rage settings.
		if (GameManager.instance.activePlayer != null) {
			SetPrefs ();
			EquipCurrentArmor ();
			EquipCurrentWeapon ();
		}
	}

	void Update () {
		// The device's back key asks whether to quit.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			UIPanels [17].SetActive (true);
		}
	}

	public void EnableMainUI () {
		UIPanels [0].SetActive (true);
		UIPanels [15].SetActive (false);
	}

	public void DisableMainUI () {
		UIPanels [0].SetActive (false);
	}

	public void EnableMenuUI () {
		UIPanels [1].SetActive (true);
		// The menu arrow shows when a challenge reward is waiting.
		ChallengesManager.instance.Initialize ();
		ChallengesManager.instance.DetermineMenu ();
	}

	public void DisableMenuUI () {
		UIPanels [1].SetActive (false);
	}

	public void EnableStoreUI () {
		UIPanels [2].SetActive (true);
	}

	public void DisableStoreUI () {
		UIPanels [2].SetActive (false);
	}

	public void EnableArmorUI () {
		UIPanels [3].SetActive (true);
	}

	public void DisableArmorUI () {
		UIPanels [3].SetActive (false);
	}

	public void EnableWeaponsUI () {
		UIPanels [4].SetActive (true);
	}

	public void DisableWeaponsUI () {
		UIPanels [4].SetActive (false);
	}

	public void EnableStatsUI () {
		UIPanels [5].SetActive (true);
	}

	public void DisableStatsUI () {
		UIPanels [5].SetActive (false);
	}

	public void EnableOptionsUI () {
		UIPanels [6].SetActive (true);
	}

	public void DisableOptionsUI () {
		UIPanels [6].SetActive (false);
	}

	public void EnableAbilitiesUI () {
		UIPanels [7].SetActive (true);
	}

	public void DisableAbilitiesUI () {
		UIPanels [7].SetActive (false);
	}

	public void EnableChallengesUI () {
		UIPanels [8].SetActive (true);
	}

	public void DisableChallengesUI () {
		UIPanels [8].SetActive (false);
	}

	public void EnableCharactersUI () {
		UIPanels [9].SetActive (true);
	}

	public void DisableCharactersUI () {
		UIPanels [9].SetActive (false);
	}

	public void DisableGameUI () {
		UIPanels [10].SetActive (false);
	}

	public void EnablePauseUI () {
		UIPanels [11].SetActive (true);
		pauseUIPanel [0].SetActive (true);
		pauseUIPanel [1].SetActive (true);
	}

	public void DisablePauseUI (bool resetTime) {
		UIPanels [11].SetActive (false);
		foreach (GameObject go in pauseUIPanel) {
			go.SetActive (false);
		}

		if (resetTime) {
			Time.timeScale = 1;
		}
	}

	/// <summary>
	/// Shows one game-over panel, picked by the flags in this order: revive (countdown), canGetGem
	/// (not enough gems), canShowGem (revive offer), canSkipRevive (skip confirm), else results.
	/// </summary>
	public void EnableGameOverUI () {
		int panel;
		if (revive) {
			panel = 0;
		} else if (canGetGem) {
			panel = 1;
		} else if (canShowGem) {
			canShowGem = false;
			panel = 2;
		} else if (canSkipRevive) {
			canSkipRevive = false;
			panel = 4;
		} else {
			panel = 3;
		}

		for (int i = 0; i < gameOverPanels.Length; i++) {
			gameOverPanels [i].SetActive (i == panel);
		}
		UIPanels [12].SetActive (true);
	}

	public void DisableGameOverUI () {
		UIPanels [12].SetActive (false);
	}

	public void EnableCutsceneUI () {
		UIPanels [13].SetActive (true);
	}

	public void DisableCutsceneUI () {
		UIPanels [13].SetActive (false);
	}

	public void DisableNewGameUI () {
		UIPanels [14].SetActive (false);
	}

	public void EnableLocalizationUI () {
		UIPanels [15].SetActive (true);
		UIPanels [0].SetActive (false);
	}

	/// <summary>
	/// The menus use a short far clip plane.
	/// </summary>
	public void CameraClip () {
		Camera.main.farClipPlane = 55;
	}

	public void Options () {
		optionSliders [0].sliderValue = PlayerPrefs.GetFloat ("Sensitivity", 1f);
		optionSliders [1].sliderValue = PlayerPrefs.GetFloat ("MusicVolume", 1f);
		optionSliders [2].sliderValue = PlayerPrefs.GetFloat ("SoundVolume", 1f);
	}

	public void Stats () {
		statLabels [0].text = PlayerPrefs.GetInt ("MostCoins").ToString ();
		statLabels [1].text = PlayerPrefs.GetInt ("TotalCoinsStat").ToString ();
		statLabels [2].text = PlayerPrefs.GetInt ("TotalKills").ToString ();
		statLabels [3].text = PlayerPrefs.GetInt ("TotalGames").ToString ();
		statLabels [4].text = PlayerPrefs.GetInt ("ChallengeScore").ToString ();
	}

	/// <summary>
	/// Loads the active hero's saved rage, ability, armour and weapon into the managers.
	/// </summary>
	public void SetPrefs () {
		string hero = GameManager.instance.activePlayer;

		RageManager.instance.rageMultiplier = PlayerPrefs.GetInt ("RageMultiplier_" + hero, 1);
		RageManager.instance.rageAbility = PlayerPrefs.GetString ("RageAbility");

		if (hero == "Sting") {
			armorCountSting = PlayerPrefs.GetInt ("CurrentArmor_Sting");
		} else if (hero == "Lioness") {
			armorCountLioness = PlayerPrefs.GetInt ("CurrentArmor_Lioness");
		}
		weaponCount = PlayerPrefs.GetInt ("CurrentWeapon_" + hero);
	}

	/// <summary>
	/// Only the saved armour piece is shown on the active hero.
	/// </summary>
	public void EquipCurrentArmor () {
		Equip (armorModels, "CurrentArmor_");
	}

	/// <summary>
	/// Only the saved weapon is shown on the active hero.
	/// </summary>
	public void EquipCurrentWeapon () {
		Equip (weaponModels, "CurrentWeapon_");
	}

	// The models hold Sting's pieces in the first half and Lioness's in the second.
	void Equip (GameObject[] models, string key) {
		string hero = GameManager.instance.activePlayer;
		int piece = PlayerPrefs.GetInt (key + hero);
		int count = models.Length / 2;
		if (hero == "Sting") {
			for (int i = 0; i < count; i++) {
				models [i].SetActive (i == piece);
			}
		} else if (hero == "Lioness") {
			for (int i = 0; i < count; i++) {
				models [i + count].SetActive (i == piece);
			}
		}
	}

	// Invoked by name a second after an armour upgrade.
	public void DeactivateParticleArmor () {
		armorParticle.SetActive (false);
		armorCam.depth = 1;
	}

	// Invoked by name a second after an ability is set.
	public void DeactivateParticleAbilities () {
		foreach (GameObject go in abilityParticles) {
			go.SetActive (false);
		}
	}

	/// <summary>
	/// Shows the hero models, then the hero choice a second later.
	/// </summary>
	public IEnumerator ChooseCharacter () {
		choosePlayer.SetActive (true);

		yield return new WaitForSeconds (1f);

		UIPanels [14].SetActive (true);
		newGameAssets [0].SetActive (true);
		newGameAssets [1].SetActive (false);
		newGameAssets [2].SetActive (true);
		newGameAssets [3].SetActive (true);
	}

	/// <summary>
	/// Counts 3, 2, 1 on the countdown panel, then resumes the run. The time scale is 0.0001 while
	/// it counts, so it waits in real seconds.
	/// </summary>
	public IEnumerator CountDown () {
		UILabel label = gameOverPanels [0].transform.GetChild (0).GetComponent<UILabel> ();
		string[] counts = { "3", "2", "1" };

		foreach (string count in counts) {
			label.text = count;
			float start = Time.realtimeSinceStartup;
			while (Time.realtimeSinceStartup < start + 1f) {
				yield return null;
			}
		}

		DisableGameOverUI ();
		Time.timeScale = 1;
		revive = false;

		if (PlayerPrefs.HasKey ("ProVersion")) {
			pauseButtons [0].SetActive (true);
		} else {
			pauseButtons [1].SetActive (true);
		}

		if (resumeTutorial) {
			resumeTutorial = false;
			StartCoroutine ("ShowFirstAttackTutorial");
		}
	}

	/// <summary>
	/// Slides the level-complete banner down into view over a second, keeps it 2 s, then hides it.
	/// </summary>
	public IEnumerator LowerLevelUp () {
		Transform banner = UIPanels [16].transform;
		Vector3 shown = banner.localPosition;
		// It starts 200 units above its place.
		Vector3 above = shown + new Vector3 (0f, 200f, 0f);

		banner.localPosition = above;
		UIPanels [16].SetActive (true);

		for (float t = 0f; t < 1f; t += Time.deltaTime) {
			banner.localPosition = Vector3.Lerp (above, shown, t);
			yield return null;
		}
		banner.localPosition = shown;

		yield return new WaitForSeconds (2f);

		UIPanels [16].SetActive (false);
	}

	/// <summary>
	/// Shows the first attack tutorial for 3 real seconds.
	/// </summary>
	public IEnumerator ShowFirstAttackTutorial () {
		tutorialObjects [0].SetActive (true);

		float start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + 3f) {
			yield return null;
		}

		tutorialObjects [0].SetActive (false);
	}
}
