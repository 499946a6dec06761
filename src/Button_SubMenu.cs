/*
 * Handles clicks on the game's menu, store, pause, upgrade, character-select, language and
 * cutscene buttons. One component type sits on many button objects, and OnClick picks its action
 * by comparing the clicked object's own name with fixed strings. Most actions switch screens
 * through the UIManager singleton, read or write progress in PlayerPrefs (coin and gem totals,
 * armor and weapon choices, armor upgrade levels, owned and active character, options, language),
 * then refresh the coin and gem labels with UpdateCollectibles. Some actions come in pairs that
 * share state: Button_UpgradeArmor fills a confirmation panel and locks the armor buttons, and
 * Button_UpgradeArmorYes or Button_BackArmorUpgrade unlock them. The character arrows flip
 * UIManager.positionInt before starting MoveCharacterRight or MoveCharacterLeft, which read it
 * every frame.
 */
using UnityEngine;
using System.Collections;

public class Button_SubMenu : MonoBehaviour {
	
	/// <summary>
	/// Gem total display. UpdateCollectibles writes GemTotal from PlayerPrefs into it and skips it
	/// when it is left unassigned, so buttons without a gem readout can leave this empty.
	/// </summary>
	public UILabel gems;
	/// <summary>
	/// Coin total display. UpdateCollectibles skips it when unassigned, but the successful branches
	/// of Button_UpgradeArmorYes write to it with no null check, so the upgrade confirm button must
	/// have it set.
	/// </summary>
	public UILabel coins;
	public GameObject storeBackButton;
	/// <summary>
	/// Prompt label that the character-select and new-game cases and both slide coroutines
	/// overwrite with localized text. Any button object that runs those cases must have it
	/// assigned.
	/// </summary>
	public UILabel characterSelectLabel;


	/// <summary>
	/// Entry point for a click. The switch compares gameObject.name against string literals, so
	/// renaming a button object in the scene silently detaches it from its action. A name with no
	/// matching case does nothing, because the switch has no default branch.
	/// </summary>
	void OnClick() {
		switch (gameObject.name) {
			case "Button_CollectReward" : 
			// The DailyRewardsManager component is looked up on the GameManager object on every
			// click rather than cached.
			GameManager.instance.GetComponent<DailyRewardsManager>().CollectReward();
			break;

			case "Button_Abilities" :
			// The abilities screen is enabled before the main menu is disabled further down. Most
			// screen switches in this method follow the same enable-new, refresh, disable-old
			// sequence.
			UIManager.instance.EnableAbilitiesUI();
			// Only the Y of the camera's local position changes; X and Z are kept. The UIManager
			// size flags fall into two groups: 960x640 and 1024x768 get 2829, and the five other
			// listed sizes get 2700. If none of the flags is set, the camera keeps whatever
			// position it last had.
			Transform abilityCam = UIManager.instance.abilityViewCam;
			if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {abilityCam.localPosition = new Vector3(abilityCam.localPosition.x, 2829, abilityCam.localPosition.z);}
			else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {abilityCam.localPosition = new Vector3(abilityCam.localPosition.x, 2700, abilityCam.localPosition.z);}
			// Coins and gems are re-read from PlayerPrefs whenever a screen opens or closes. The
			// labels then show spending or purchases made on other screens.
			UpdateCollectibles();
			UIManager.instance.DisableMenuUI();
			break;

			// Returns from abilities to the main menu. It only switches screens and refreshes the
			// labels; no ability data is saved here.
			case "Button_BackAbilities" :
			UIManager.instance.EnableMenuUI();
			UpdateCollectibles();
			UIManager.instance.DisableAbilitiesUI();
			break;

			// The braces give storeCam its own scope. Switch sections otherwise share one scope,
			// and Button_SelectCharacter and Button_UpgradeArmorYes declare their own storeCam in
			// nested blocks. The compiler rejects that when a storeCam already exists in the
			// enclosing switch scope. The unbraced store cases below use the names storeCam2 to
			// storeCam4 for the same reason.
			case "Button_Store" : {
			UIManager.instance.EnableStoreUI();
			UpdateCollectibles();
			// Store entry sequence, also repeated in Button_StoreMenu, in the locked-character
			// branches of Button_SelectCharacter and in every short-of-coins branch of
			// Button_UpgradeArmorYes. It shows store page 0, hides pages 1 and 2, sets the page
			// camera Y by screen size, then tints tab 3 white and tab 4 grey. Any change to the
			// store layout has to be made in each copy.
			UIManager.instance.storeAssets[0].gameObject.SetActive(true);
			UIManager.instance.storeAssets[1].gameObject.SetActive(false);
			UIManager.instance.storeAssets[2].gameObject.SetActive(false);
			// The camera moved is the viewCam held by the GUI_Position component on page 0, not
			// the store UI's own camera.
			Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
			// Y is 4809 for 960x640 and 1024x768 and 4470 for the other five listed sizes. With no
			// size flag set, the camera is left where it was.
			if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);}
			else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);}
			// Tab 3's first child sprite is tinted white and tab 4's grey. The grey has equal red,
			// green and blue channels near 0.5 at full alpha, and the same value marks the
			// unselected tab on the challenge screens.
			UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
			UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
			// The store was opened from the main menu, so it is the menu UI that gets closed.
			UIManager.instance.DisableMenuUI();
			break; }

			// Same store setup as Button_Store but reached from the main UI. It ends with
			// CameraClip and DisableMainUI instead of DisableMenuUI.
			case "Button_StoreMenu" :
			UIManager.instance.EnableStoreUI();
			UpdateCollectibles();
			UIManager.instance.storeAssets[0].gameObject.SetActive(true);
			UIManager.instance.storeAssets[1].gameObject.SetActive(false);
			UIManager.instance.storeAssets[2].gameObject.SetActive(false);
			Transform storeCam2 = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
			if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {storeCam2.localPosition = new Vector3(storeCam2.localPosition.x, 4809, storeCam2.localPosition.z);}
			else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {storeCam2.localPosition = new Vector3(storeCam2.localPosition.x, 4470, storeCam2.localPosition.z);}
			UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
			UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
			// CameraClip runs before the main UI is disabled. Button_Menu and Button_YesMenu use
			// the same pairing when leaving the main or game view.
			UIManager.instance.CameraClip();
			UIManager.instance.DisableMainUI();
			break;

			// Leaves the game-over screen for the main menu. Button_MenuGameOver and
			// Button_MenuUpgrade run the same three calls in the same order.
			case "Button_Upgrade" :
			UIManager.instance.EnableMenuUI();
			UpdateCollectibles();
			UIManager.instance.DisableGameOverUI();
			break;

			// Switches back to store page 0 inside a store that is already open. Unlike
			// Button_Store, it does not call EnableStoreUI, leaves page 2 as it is and does not
			// refresh the coin and gem labels.
			case "Button_Shop" :
			UIManager.instance.storeAssets[0].gameObject.SetActive(true);
			UIManager.instance.storeAssets[1].gameObject.SetActive(false);
			Transform storeCam3 = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
			if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {storeCam3.localPosition = new Vector3(storeCam3.localPosition.x, 4809, storeCam3.localPosition.z);}
			else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {storeCam3.localPosition = new Vector3(storeCam3.localPosition.x, 4470, storeCam3.localPosition.z);}
			// The tab tints are reset the same way as on entry, so tab 3 shows as selected again.
			UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
			UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
			break;

			case "Button_Free" :
			break;

			// Returns from store page 2 to page 0 and resets the page camera by screen size. Page
			// 1 and the tab tints are left unchanged.
			case "Button_BackPurchase" :
			UIManager.instance.storeAssets[0].gameObject.SetActive(true);
			Transform storeCam4 = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
			if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {storeCam4.localPosition = new Vector3(storeCam4.localPosition.x, 4809, storeCam4.localPosition.z);}
			else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {storeCam4.localPosition = new Vector3(storeCam4.localPosition.x, 4470, storeCam4.localPosition.z);}
			// Page 2 is hidden only after page 0 is active and the camera is moved.
			UIManager.instance.storeAssets[2].gameObject.SetActive(false);
			break;

			// Closes the store and returns to the main menu, refreshing the labels in between.
			case "Button_BackStore" :
			UIManager.instance.EnableMenuUI();
			UpdateCollectibles();
			UIManager.instance.DisableStoreUI();
			break;

			// Opens the armor screen. The upgrade confirmation panel, armorUpgrades[0], is hidden,
			// and element 10 gets its collider back and a white tint, so the screen opens with no
			// upgrade pending.
			case "Button_Armor" :
			UIManager.instance.EnableArmorUI();
			UIManager.instance.armorUpgrades[0].SetActive(false);
			UIManager.instance.armorUpgrades[10].GetComponent<Collider>().enabled = true;
			UIManager.instance.armorUpgrades[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
			// Shows the icon of the saved armor choice and records that choice in armorCountSting
			// or armorCountLioness. Button_UpgradeArmor and Button_UpgradeArmorYes read those
			// fields later. A stored value outside 0 to 2 matches no branch, so the icons and the
			// armor count keep their previous state.
			if (GameManager.instance.activePlayer == "Sting") {
				// A missing CurrentArmor_Sting key is handled by the else branch below as armor 0.
				// An existing key is read again for each comparison.
				if (PlayerPrefs.HasKey("CurrentArmor_Sting")) {
					if (PlayerPrefs.GetInt("CurrentArmor_Sting") == 0) {
						// Hides every icon except the chosen one, comparing by reference, then
						// activates the chosen one. Exactly one armor icon is left visible,
						// whatever the previous state. Every branch below, and the weapon code,
						// repeats this pattern.
						foreach (GameObject item in UIManager.instance.iconArmor) {
							if (!ReferenceEquals(item, UIManager.instance.iconArmor[0])) {
								item.SetActive(false);
							}
						}
						UIManager.instance.iconArmor[0].SetActive(true);
						// Sting's armor 0 to 2 use iconArmor[0] to [2], so the icon index and the
						// stored count are equal for this character.
						UIManager.instance.armorCountSting = 0;
					}
					else if (PlayerPrefs.GetInt("CurrentArmor_Sting") == 1) {
						foreach (GameObject item in UIManager.instance.iconArmor) {
							if (!ReferenceEquals(item, UIManager.instance.iconArmor[1])) {
								item.SetActive(false);
							}
						}
						UIManager.instance.iconArmor[1].SetActive(true);
						UIManager.instance.armorCountSting = 1;
					}
					else if (PlayerPrefs.GetInt("CurrentArmor_Sting") == 2) {
						foreach (GameObject item in UIManager.instance.iconArmor) {
							if (!ReferenceEquals(item, UIManager.instance.iconArmor[2])) {
								item.SetActive(false);
							}
						}
						UIManager.instance.iconArmor[2].SetActive(true);
						UIManager.instance.armorCountSting = 2;
					}
				}
				else {
					foreach (GameObject item in UIManager.instance.iconArmor) {
						if (!ReferenceEquals(item, UIManager.instance.iconArmor[0])) {
							item.SetActive(false);
						}
					}
					UIManager.instance.iconArmor[0].SetActive(true);
					UIManager.instance.armorCountSting = 0;
				}
			}
			else if (GameManager.instance.activePlayer == "Lioness") {
				if (PlayerPrefs.HasKey("CurrentArmor_Lioness")) {
					if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == 0) {
						foreach (GameObject item in UIManager.instance.iconArmor) {
							if (!ReferenceEquals(item, UIManager.instance.iconArmor[3])) {
								item.SetActive(false);
							}
						}
						UIManager.instance.iconArmor[3].SetActive(true);
						UIManager.instance.armorCountLioness = 0;
					}
					else if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == 1) {
						foreach (GameObject item in UIManager.instance.iconArmor) {
							if (!ReferenceEquals(item, UIManager.instance.iconArmor[4])) {
								item.SetActive(false);
							}
						}
						UIManager.instance.iconArmor[4].SetActive(true);
						UIManager.instance.armorCountLioness = 1;
					}
					else if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == 2) {
						foreach (GameObject item in UIManager.instance.iconArmor) {
							if (!ReferenceEquals(item, UIManager.instance.iconArmor[5])) {
								item.SetActive(false);
							}
						}
						UIManager.instance.iconArmor[5].SetActive(true);
						UIManager.instance.armorCountLioness = 2;
					}
				}
				else {
					foreach (GameObject item in UIManager.instance.iconArmor) {
						if (!ReferenceEquals(item, UIManager.instance.iconArmor[3])) {
							item.SetActive(false);
						}
					}
					UIManager.instance.iconArmor[3].SetActive(true);
					UIManager.instance.armorCountLioness = 0;
				}
			}
			// The labels are refreshed and the menu is closed for either character. Any other
			// activePlayer value skips the icon setup but still opens the screen.
			UpdateCollectibles();
			UIManager.instance.DisableMenuUI();
			break;

			case "Button_BackArmor" :
			UIManager.instance.EnableMenuUI();
			UIManager.instance.DisableArmorUI();
			UpdateCollectibles();
			break;

			case "Button_Stats" :
			// Stats() is called last, after the stats UI is enabled, the menu is disabled and the
			// labels are refreshed.
			UIManager.instance.EnableStatsUI();
			UIManager.instance.DisableMenuUI();
			UpdateCollectibles();
			UIManager.instance.Stats();
			break;

			case "Button_BackStats" :
			// Returns to the menu. The menu is enabled before the stats UI is disabled, and the
			// labels are refreshed afterwards.
			UIManager.instance.EnableMenuUI();
			UIManager.instance.DisableStatsUI();
			UpdateCollectibles();
			break;

			// Opens the weapon screen and shows the saved weapon of the active character.
			// weaponCount receives the saved index and weaponLabels[0] its localized name.
			// weaponLabels[1] and [2] get two fixed numbers per index, the same for both
			// characters: 0 gives 1 and 0, 1 gives 1 and 1, 2 gives 2 and 1, 3 gives 3 and 1, 4
			// gives 3 and 2, 5 gives 4 and 3.
			case "Button_Weapons" :
			UIManager.instance.EnableWeaponsUI();
			// weaponLabels[3] receives the same localized text for every character and every
			// weapon.
			UIManager.instance.weaponLabels[3].text = Localization.instance.Get("weapon17");
			// Sting uses one object per weapon, weapons[0] to [5], and the name keys weapon11 to
			// weapon16. A missing CurrentWeapon_Sting key is shown as weapon 0. A saved value
			// above 5 matches no branch and leaves the display untouched.
			if (GameManager.instance.activePlayer == "Sting") {
				if (PlayerPrefs.HasKey("CurrentWeapon_Sting")) {
					if (PlayerPrefs.GetInt("CurrentWeapon_Sting") == 0) {
						// Leaves only weapons[0] active, using the same hide-all-but-one pattern
						// as the armor icons.
						foreach (GameObject item in UIManager.instance.weapons) {
							if (!ReferenceEquals(item, UIManager.instance.weapons[0])) {
								item.SetActive(false);
							}
						}
						UIManager.instance.weapons[0].SetActive(true);
						UIManager.instance.weaponCount = 0;
						UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon11");
						UIManager.instance.weaponLabels[1].text = "1";
						UIManager.instance.weaponLabels[2].text = "0";
					}
					else if (PlayerPrefs.GetInt("CurrentWeapon_Sting") == 1) {
						foreach (GameObject item in UIManager.instance.weapons) {
							if (!ReferenceEquals(item, UIManager.instance.weapons[1])) {
								item.SetActive(false);
							}
						}
						UIManager.instance.weapons[1].SetActive(true);
						UIManager.instance.weaponCount = 1;
						UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon12");
						UIManager.instance.weaponLabels[1].text = "1";
						UIManager.instance.weaponLabels[2].text = "1";
					}
					else if (PlayerPrefs.GetInt("CurrentWeapon_Sting") == 2) {
						foreach (GameObject item in UIManager.instance.weapons) {
							if (!ReferenceEquals(item, UIManager.instance.weapons[2])) {
								item.SetActive(false);
							}
						}
						UIManager.instance.weapons[2].SetActive(true);
						UIManager.instance.weaponCount = 2;
						UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon13");
						UIManager.instance.weaponLabels[1].text = "2";
						UIManager.instance.weaponLabels[2].text = "1";
					}
					else if (PlayerPrefs.GetInt("CurrentWeapon_Sting") == 3) {
						foreach (GameObject item in UIManager.instance.weapons) {
							if (!ReferenceEquals(item, UIManager.instance.weapons[3])) {
								item.SetActive(false);
							}
						}
						UIManager.instance.weapons[3].SetActive(true);
						UIManager.instance.weaponCount = 3;
						UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon14");
						UIManager.instance.weaponLabels[1].text = "3";
						UIManager.instance.weaponLabels[2].text = "1";
					}
					else if (PlayerPrefs.GetInt("CurrentWeapon_Sting") == 4) {
						foreach (GameObject item in UIManager.instance.weapons) {
							if (!ReferenceEquals(item, UIManager.instance.weapons[4])) {
								item.SetActive(false);
							}
						}
						UIManager.instance.weapons[4].SetActive(true);
						UIManager.instance.weaponCount = 4;
						UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon15");
						UIManager.instance.weaponLabels[1].text = "3";
						UIManager.instance.weaponLabels[2].text = "2";
					}
					else if (PlayerPrefs.GetInt("CurrentWeapon_Sting") == 5) {
						foreach (GameObject item in UIManager.instance.weapons) {
							if (!ReferenceEquals(item, UIManager.instance.weapons[5])) {
								item.SetActive(false);
							}
						}
						UIManager.instance.weapons[5].SetActive(true);
						UIManager.instance.weaponCount = 5;
						UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon16");
						UIManager.instance.weaponLabels[1].text = "4";
						UIManager.instance.weaponLabels[2].text = "3";
					}
				}
				else {
					foreach (GameObject item in UIManager.instance.weapons) {
						if (!ReferenceEquals(item, UIManager.instance.weapons[0])) {
							item.SetActive(false);
						}
					}
					UIManager.instance.weapons[0].SetActive(true);
					UIManager.instance.weaponCount = 0;
					UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon11");
					UIManager.instance.weaponLabels[1].text = "1";
					UIManager.instance.weaponLabels[2].text = "0";
				}
			}
			else if (GameManager.instance.activePlayer == "Lioness") {
				if (PlayerPrefs.HasKey("CurrentWeapon_Lioness")) {
					if (PlayerPrefs.GetInt("CurrentWeapon_Lioness") == 0) {
						foreach (GameObject item in UIManager.instance.weapons) {
							// Both members of the pair are excluded from the hide loop and then
							// activated, so exactly those two stay on.
							if (!ReferenceEquals(item, UIManager.instance.weapons[6]) && !ReferenceEquals(item, UIManager.instance.weapons[7])) {
								item.SetActive(false);
							}
						}
						UIManager.instance.weapons[6].SetActive(true);
						UIManager.instance.weapons[7].SetActive(true);
						UIManager.instance.weaponCount = 0;
						UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon1");
						UIManager.instance.weaponLabels[1].text = "1";
						UIManager.instance.weaponLabels[2].text = "0";
					}
					else if (PlayerPrefs.GetInt("CurrentWeapon_Lioness") == 1) {
						foreach (GameObject item in UIManager.instance.weapons) {
							if (!ReferenceEquals(item, UIManager.instance.weapons[8]) && !ReferenceEquals(item, UIManager.instance.weapons[9])) {
								item.SetActive(false);
							}
						}
						UIManager.instance.weapons[8].SetActive(true);
						UIManager.instance.weapons[9].SetActive(true);
						UIManager.instance.weaponCount = 1;
						UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon2");
						UIManager.instance.weaponLabels[1].text = "1";
						UIManager.instance.weaponLabels[2].text = "1";
					}
					else if (PlayerPrefs.GetInt("CurrentWeapon_Lioness") == 2) {
						foreach (GameObject item in UIManager.instance.weapons) {
							if (!ReferenceEquals(item, UIManager.instance.weapons[10]) && !ReferenceEquals(item, UIManager.instance.weapons[11])) {
								item.SetActive(false);
							}
						}
						UIManager.instance.weapons[10].SetActive(true);
						UIManager.instance.weapons[11].SetActive(true);
						UIManager.instance.weaponCount = 2;
						UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon3");
						UIManager.instance.weaponLabels[1].text = "2";
						UIManager.instance.weaponLabels[2].text = "1";
					}
					else if (PlayerPrefs.GetInt("CurrentWeapon_Lioness") == 3) {
						foreach (GameObject item in UIManager.instance.weapons) {
							if (!ReferenceEquals(item, UIManager.instance.weapons[12]) && !ReferenceEquals(item, UIManager.instance.weapons[13])) {
								item.SetActive(false);
							}
						}
						UIManager.instance.weapons[12].SetActive(true);
						UIManager.instance.weapons[13].SetActive(true);
						UIManager.instance.weaponCount = 3;
						UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon4");
						UIManager.instance.weaponLabels[1].text = "3";
						UIManager.instance.weaponLabels[2].text = "1";
					}
					else if (PlayerPrefs.GetInt("CurrentWeapon_Lioness") == 4) {
						foreach (GameObject item in UIManager.instance.weapons) {
							if (!ReferenceEquals(item, UIManager.instance.weapons[14]) && !ReferenceEquals(item, UIManager.instance.weapons[15])) {
								item.SetActive(false);
							}
						}
						UIManager.instance.weapons[14].SetActive(true);
						UIManager.instance.weapons[15].SetActive(true);
						UIManager.instance.weaponCount = 4;
						UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon5");
						UIManager.instance.weaponLabels[1].text = "3";
						UIManager.instance.weaponLabels[2].text = "2";
					}
					else if (PlayerPrefs.GetInt("CurrentWeapon_Lioness") == 5) {
						foreach (GameObject item in UIManager.instance.weapons) {
							if (!ReferenceEquals(item, UIManager.instance.weapons[16]) && !ReferenceEquals(item, UIManager.instance.weapons[17])) {
								item.SetActive(false);
							}
						}
						UIManager.instance.weapons[16].SetActive(true);
						UIManager.instance.weapons[17].SetActive(true);
						UIManager.instance.weaponCount = 5;
						UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon6");
						UIManager.instance.weaponLabels[1].text = "4";
						UIManager.instance.weaponLabels[2].text = "3";
					}
				}
				else {
					foreach (GameObject item in UIManager.instance.weapons) {
						if (!ReferenceEquals(item, UIManager.instance.weapons[6]) && !ReferenceEquals(item, UIManager.instance.weapons[7])) {
							item.SetActive(false);
						}
					}
					UIManager.instance.weapons[6].SetActive(true);
					UIManager.instance.weapons[7].SetActive(true);
					UIManager.instance.weaponCount = 0;
					UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon1");
					UIManager.instance.weaponLabels[1].text = "1";
					UIManager.instance.weaponLabels[2].text = "0";
				}
			}
			// The labels are refreshed and the menu is closed for either character, after the
			// weapon display is set.
			UpdateCollectibles();
			UIManager.instance.DisableMenuUI();
			break;
			
			case "Button_BackWeapons" :
			UIManager.instance.EnableMenuUI();
			UpdateCollectibles();
			UIManager.instance.DisableWeaponsUI();
			break;

			// Opens options with the main options panel showing. The second panel, the one
			// Button_Credits reveals, is hidden, so the screen never reopens on credits.
			case "Button_Options" :
			UIManager.instance.EnableOptionsUI();
			UpdateCollectibles();
			// Options() runs before the panel toggles, which then override whatever panel state it
			// left.
			UIManager.instance.Options();
			UIManager.instance.optionsPanels[0].SetActive(true);
			UIManager.instance.optionsPanels[1].SetActive(false);
			UIManager.instance.DisableMenuUI();
			break;

			// The three slider values are written to PlayerPrefs when options are left through
			// this button.
			case "Button_BackOptions" :
			UIManager.instance.EnableMenuUI();
			UpdateCollectibles();
			// Slider order is fixed: element 0 is stored as Sensitivity, 1 as MusicVolume and 2 as
			// SoundVolume. Reordering optionSliders in the scene would store the values under the
			// wrong keys.
			PlayerPrefs.SetFloat("Sensitivity", UIManager.instance.optionSliders[0].sliderValue);
			PlayerPrefs.SetFloat("MusicVolume", UIManager.instance.optionSliders[1].sliderValue);
			PlayerPrefs.SetFloat("SoundVolume", UIManager.instance.optionSliders[2].sliderValue);
			UIManager.instance.DisableOptionsUI();
			break;

			// Credits and the main options panel are two panels on the same screen. This case and
			// Button_BackCredits only swap which one is active.
			case "Button_Credits" :
			UIManager.instance.optionsPanels[1].SetActive(true);
			UpdateCollectibles();
			UIManager.instance.optionsPanels[0].SetActive(false);
			break;

			case "Button_BackCredits" :
			UIManager.instance.optionsPanels[0].SetActive(true);
			UpdateCollectibles();
			UIManager.instance.optionsPanels[1].SetActive(false);
			break;

			case "Button_Menu" :
			UIManager.instance.EnableMenuUI();
			UpdateCollectibles();
			UIManager.instance.CameraClip();
			UIManager.instance.DisableMainUI();
			break;

			case "Button_MenuGameOver" :
			UIManager.instance.EnableMenuUI();
			UpdateCollectibles();
			UIManager.instance.DisableGameOverUI();
			break;

			// Pauses only when the time scale is exactly 1. A second press while paused, or at any
			// other time scale, does nothing.
			case "Button_Pause" :
			if (Time.timeScale == 1) {
				// Time is slowed to 0.0001 rather than set to 0. Button_RageTutorial is the only
				// place in this file that sets it back to 1.
				Time.timeScale = 0.0001f;
				UIManager.instance.EnablePauseUI();
				// Every pause button is hidden. Button_YesMenu later reactivates one of them.
				foreach(GameObject item in UIManager.instance.pauseButtons) {
					item.SetActive(false);
				}
			}
			break;

			// Resume does not restore Time.timeScale here. It raises the revive flag, and
			// resumeTutorial during the tutorial, shows the game-over UI, starts UIManager's
			// CountDown coroutine and then closes the pause UI with false.
			case "Button_Resume" :
			if (GameManager.instance.tutorial) {UIManager.instance.resumeTutorial = true;}
			UIManager.instance.revive = true;
			UIManager.instance.EnableGameOverUI();
			// Coroutines and Invoke calls given by name are resolved at runtime. Renaming
			// CountDown, or any other method started this way in this file, still compiles but
			// fails when the button is pressed.
			UIManager.instance.StartCoroutine("CountDown");
			UIManager.instance.DisablePauseUI(false);
			break;

			// pauseUIPanel[2] is opened by Button_MenuPause and closed by Button_NoMenu.
			// pauseUIPanel[3] pairs with Button_Restart and Button_NoRestart in the same way.
			case "Button_MenuPause" :
			UIManager.instance.pauseUIPanel[2].SetActive(true);
			break;

			case "Button_Restart" :
			UIManager.instance.pauseUIPanel[3].SetActive(true);
			break;

			case "Button_NoMenu" :
			UIManager.instance.pauseUIPanel[2].SetActive(false);
			break;

			case "Button_NoRestart" :
			UIManager.instance.pauseUIPanel[3].SetActive(false);
			break;

			// Reactivates one of the pause buttons hidden by Button_Pause: element 0 when a
			// ProVersion key exists in PlayerPrefs, whatever its value, and element 1 otherwise.
			case "Button_YesMenu" :
			if (PlayerPrefs.HasKey("ProVersion")) {
				UIManager.instance.pauseButtons[0].SetActive(true);
			}
			else {
				UIManager.instance.pauseButtons[1].SetActive(true);
			}
			UIManager.instance.EnableMenuUI();
			// ResetFromPause gets false when returning to the menu; Button_YesRestart passes true.
			GameManager.instance.ResetFromPause(false);
			UIManager.instance.CameraClip();
			UpdateCollectibles();
			UIManager.instance.DisableGameUI();
			// DisablePauseUI gets true only on this route back to the menu; the resume and restart
			// cases pass false.
			UIManager.instance.DisablePauseUI(true);
			break;

			case "Button_YesRestart" :
			// Restarts the run from the pause screen, then closes both the main UI and the pause
			// UI.
			GameManager.instance.ResetFromPause(true);
			UIManager.instance.DisableMainUI();
			UIManager.instance.DisablePauseUI(false);
			break;

			// Declining gems clears canGetGem, starts ShowGameOverUI on GameManager and FadeMusic
			// on AudioMusic. Button_SkipSaveMe starts the same two coroutines in the opposite
			// order and leaves canGetGem alone.
			case "Button_NoGems" :
			UIManager.instance.canGetGem = false;
			GameManager.instance.StartCoroutine("ShowGameOverUI");
			AudioMusic.instance.StartCoroutine("FadeMusic");
			break;

			// Returns to the game-over screen with revive and gem purchase switched off but
			// canShowGem switched on, all set before the UI is enabled.
			case "Button_BackToGameOver" :
			UIManager.instance.canShowGem = true;
			UIManager.instance.canGetGem = false;
			UIManager.instance.revive = false;
			UIManager.instance.EnableGameOverUI();
			break;

			// Closes the level-up panel, panel 5. Unless XPManager's level is exactly 3, every
			// inactive game-over asset is switched back on. At level 3, panel 7 is opened instead
			// and the assets are left as they are.
			case "Button_BackFromLevelUp" :
			if (XPManager.instance.level != 3) {
				// Only inactive assets are touched; ones already active are skipped.
				foreach(GameObject item in UIManager.instance.gameOverAssets) {
					if (!item.activeSelf) {
						item.SetActive(true);
					}
				}
				UIManager.instance.gameOverPanels[5].SetActive(false);
			}
			else {
				UIManager.instance.gameOverPanels[7].SetActive(true);
				UIManager.instance.gameOverPanels[5].SetActive(false);
			}
			break;
			
			case "Button_MenuUpgrade" :
			UIManager.instance.EnableMenuUI();
			UpdateCollectibles();
			UIManager.instance.DisableGameOverUI();
			break;

			case "Button_Challenges" :
			// Opens challenges on the second page, panel 1. The camera is the viewCam on that
			// panel's GUI_Position. Y is 8136 for 1136x640, 600x1024, 1200x1920, 480x800 and
			// 720x1280, and 8886 for 1024x768 and 960x640. With no size flag set, the camera is
			// left alone.
			Transform challengeCam = UIManager.instance.challengePanel[1].GetComponent<GUI_Position>().viewCam;
			if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {challengeCam.localPosition = new Vector3(challengeCam.localPosition.x, 8136, challengeCam.localPosition.z);}
			else if (UIManager.instance.is1024x768 || UIManager.instance.is960x640) {challengeCam.localPosition = new Vector3(challengeCam.localPosition.x, 8886, challengeCam.localPosition.z);}
			// Tab 2 is tinted white and tab 3 grey, and tab 3's collider is switched off.
			UIManager.instance.challengePanel[2].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
			UIManager.instance.challengePanel[3].transform.GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
			UIManager.instance.challengePanel[3].GetComponent<Collider>().enabled = false;
			// ChallengesManager is refreshed in a fixed order: abilities, then armor and weapons,
			// then Initialize, then DisplayUpdates. The display step comes after the three calls
			// that gather state.
			ChallengesManager.instance.UpdateAbilities();
			ChallengesManager.instance.UpdateArmorAndWeapons();
			ChallengesManager.instance.Initialize();
			ChallengesManager.instance.DisplayUpdates();
			// Panel 0 is hidden and panel 1 shown only after the data is refreshed, and the
			// challenges UI is enabled only after that.
			UIManager.instance.challengePanel[0].SetActive(false);	
			UIManager.instance.challengePanel[1].SetActive(true);
			UIManager.instance.EnableChallengesUI();
			UpdateCollectibles();
			UIManager.instance.DisableMenuUI();
			break;

			case "Button_BackChallenges" :
			UIManager.instance.EnableMenuUI();
			UpdateCollectibles();
			UIManager.instance.DisableChallengesUI();
			break;

			// Moves to the second challenges page from inside the challenges screen. It uses its
			// own camera Y (4980 or 5375), the same tab tints and the same four ChallengesManager
			// calls as Button_Challenges. Tab colliders are left unchanged.
			case "Button_Legendary" :
			UIManager.instance.challengePanel[0].SetActive(false);	
			UIManager.instance.challengePanel[1].SetActive(true);
			Transform challengeCam2 = UIManager.instance.challengePanel[1].GetComponent<GUI_Position>().viewCam;
			if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {challengeCam2.localPosition = new Vector3(challengeCam2.localPosition.x, 4980f, challengeCam2.localPosition.z);}
			else if (UIManager.instance.is1024x768 || UIManager.instance.is960x640) {challengeCam2.localPosition = new Vector3(challengeCam2.localPosition.x, 5375f, challengeCam2.localPosition.z);}
			UIManager.instance.challengePanel[2].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
			UIManager.instance.challengePanel[3].transform.GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
			ChallengesManager.instance.UpdateAbilities();
			ChallengesManager.instance.UpdateArmorAndWeapons();
			ChallengesManager.instance.Initialize();
			ChallengesManager.instance.DisplayUpdates();
			break;

			// Switches to the first challenges page: panel 0 on, panel 1 off, tints reversed (tab
			// 2 grey, tab 3 white), and no ChallengesManager refresh. The camera adjusted is still
			// the one found on panel 1, set to 5285 or 5375.
			case "Button_Bonus" :
			UIManager.instance.challengePanel[0].SetActive(true);	
			Transform challengeCam3 = UIManager.instance.challengePanel[1].GetComponent<GUI_Position>().viewCam;
			if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {challengeCam3.localPosition = new Vector3(challengeCam3.localPosition.x, 5285, challengeCam3.localPosition.z);}
			else if (UIManager.instance.is1024x768 || UIManager.instance.is960x640) {challengeCam3.localPosition = new Vector3(challengeCam3.localPosition.x, 5375, challengeCam3.localPosition.z);}
			UIManager.instance.challengePanel[1].SetActive(false);
			UIManager.instance.challengePanel[2].transform.GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
			UIManager.instance.challengePanel[3].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
			break;

			// Opens character selection with the active character centred. positionInt is reset to
			// 0, which the slide coroutines read as the active character in the middle.
			// characterIcon[0] belongs to Sting and characterIcon[1] to Lioness: the active one
			// goes to local position zero and the other to local (-10, 0, 0).
			case "Button_Characters" :
			UIManager.instance.EnableCharactersUI();
			// The lock overlay is hidden and the prompt shows char1 on opening, whether or not the
			// centred character is owned.
			UIManager.instance.locks[1].SetActive(false);
			UIManager.instance.positionInt = 0;
			characterSelectLabel.text = Localization.instance.Get("char1");
			if (GameManager.instance.activePlayer == "Sting") {
				UIManager.instance.characterIcon[0].transform.localPosition = Vector3.zero;
				UIManager.instance.characterIcon[1].transform.localPosition = new Vector3(-10, 0f, 0);
				// The title text set here is what Button_SelectCharacter later compares against,
				// to tell which character is shown.
				UIManager.instance.characterTitle.text = Localization.instance.Get("char3");
			}
			else if (GameManager.instance.activePlayer == "Lioness") {
				UIManager.instance.characterIcon[1].transform.localPosition = Vector3.zero;
				UIManager.instance.characterIcon[0].transform.localPosition = new Vector3(-10, 0f, 0);
				UIManager.instance.characterTitle.text = Localization.instance.Get("char4");
			}
			UpdateCollectibles();
			UIManager.instance.DisableMenuUI();
			break;

			case "Button_BackCharacters" :
			UIManager.instance.EnableMenuUI();
			UpdateCollectibles();
			UIManager.instance.DisableCharactersUI();
			break;

			// Flips positionInt between 0 and 1 before the slide starts, so the coroutine animates
			// towards the new state: from 0 (active character centred) to 1 (the other character
			// centred), or back.
			case "Button_MoveCharacterRight" :
			if (UIManager.instance.positionInt == 0) {UIManager.instance.positionInt = 1;}
			else {UIManager.instance.positionInt = 0;}
			StartCoroutine(MoveCharacterRight());
			break;

			// Same flip as the right arrow. The two arrows differ only in the direction the icons
			// slide.
			case "Button_MoveCharacterLeft" :
			if (UIManager.instance.positionInt == 0) {UIManager.instance.positionInt = 1;}
			else {UIManager.instance.positionInt = 0;}
			StartCoroutine(MoveCharacterLeft());
			break;

			// Works out which character is shown by comparing the title text with the current
			// localization of char3 and char4. If that character is owned, meaning its PlayerPrefs
			// key exists, it becomes the active player and the player setup runs. Otherwise the
			// store opens and character selection closes. A title matching neither string does
			// nothing.
			case "Button_SelectCharacter" :
			if (UIManager.instance.characterTitle.text == Localization.instance.Get("char3")) {
				if (PlayerPrefs.HasKey("Sting")) {
					// The choice is applied both in memory, through activePlayer, and in
					// PlayerPrefs under ActivePlayer.
					GameManager.instance.activePlayer = "Sting";
					PlayerPrefs.SetString("ActivePlayer", "Sting");
					// The taunt and audio coroutines run on the chosen character's icon component
					// and are started by name.
					UIManager.instance.characterIcon[0].GetComponent<IconAnimation_Idle>().StartCoroutine("Taunt");
					UIManager.instance.characterIcon[0].GetComponent<IconAnimation_Idle>().StartCoroutine("PlayerAudio");
					// Player setup runs in this order: cache the level, apply the XP modifier,
					// write prefs, equip armor then weapon, cache animations and start life.
					// Button_YesCharacter runs the same sequence but reaches Player_Life through
					// the Player tag instead of Player_Life.instance.
					XPManager.instance.CachePlayerLevel();
					XPManager.instance.XPMod();
					UIManager.instance.SetPrefs();
					UIManager.instance.EquipCurrentArmor();
					UIManager.instance.EquipCurrentWeapon();
					Player_Controller.instance.CacheAnimations();
					Player_Life.instance.StartLife();
				}
				else {
					// Character not owned yet: opens the store with the same page, camera and tab
					// setup as Button_Store, then closes character selection instead of the menu.
					UIManager.instance.EnableStoreUI();
					UpdateCollectibles();
					UIManager.instance.storeAssets[0].gameObject.SetActive(true);
					UIManager.instance.storeAssets[1].gameObject.SetActive(false);
					UIManager.instance.storeAssets[2].gameObject.SetActive(false);
					Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
					if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);}
					else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);}
					UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
					UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
					UIManager.instance.DisableCharactersUI();
				}
			}
			else if (UIManager.instance.characterTitle.text == Localization.instance.Get("char4")) {
				if (PlayerPrefs.HasKey("Lioness")) {
					GameManager.instance.activePlayer = "Lioness";
					PlayerPrefs.SetString("ActivePlayer", "Lioness");
					UIManager.instance.characterIcon[1].GetComponent<IconAnimation_Idle>().StartCoroutine("Taunt");
					UIManager.instance.characterIcon[1].GetComponent<IconAnimation_Idle>().StartCoroutine("PlayerAudio");
					XPManager.instance.CachePlayerLevel();
					XPManager.instance.XPMod();
					UIManager.instance.SetPrefs();
					UIManager.instance.EquipCurrentArmor();
					UIManager.instance.EquipCurrentWeapon();
					Player_Controller.instance.CacheAnimations();
					Player_Life.instance.StartLife();
				}
				else {
					UIManager.instance.EnableStoreUI();
					UpdateCollectibles();
					UIManager.instance.storeAssets[0].gameObject.SetActive(true);
					UIManager.instance.storeAssets[1].gameObject.SetActive(false);
					UIManager.instance.storeAssets[2].gameObject.SetActive(false);
					Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
					if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);}
					if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);}
					UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
					UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
					UIManager.instance.DisableCharactersUI();
				}
			}
			break;

			// On the new-game screen, picking a character only sets activePlayer in memory, shows
			// confirmation asset 1, hides assets 2 and 3 and sets the prompt to intro5. Nothing is
			// saved until Button_YesCharacter.
			case "Button_Sting" :
			GameManager.instance.activePlayer = "Sting";
			UIManager.instance.newGameAssets[1].SetActive(true);
			UIManager.instance.newGameAssets[2].SetActive(false);
			UIManager.instance.newGameAssets[3].SetActive(false);
			characterSelectLabel.text = Localization.instance.Get("intro5");
			break;

			// Same as Button_Sting for Lioness, with the prompt set to intro4.
			case "Button_Lioness" :
			GameManager.instance.activePlayer = "Lioness";
			UIManager.instance.newGameAssets[1].SetActive(true);
			UIManager.instance.newGameAssets[2].SetActive(false);
			UIManager.instance.newGameAssets[3].SetActive(false);
			characterSelectLabel.text = Localization.instance.Get("intro4");
			break;

			// Backs out of the pick: activePlayer is cleared to null and assets 2 and 3 come back
			// while the confirmation asset hides.
			case "Button_NoCharacter" :
			GameManager.instance.activePlayer = null;
			UIManager.instance.newGameAssets[2].SetActive(true);
			UIManager.instance.newGameAssets[3].SetActive(true);
			UIManager.instance.newGameAssets[1].SetActive(false);
			break;

			// Confirms the first character choice. For the chosen character it saves ownership
			// with value 1, ActivePlayer, and a starting level of 1 under Level_Sting or
			// Level_Lioness. If activePlayer is neither name, for example null after
			// Button_NoCharacter, none of this runs, but the setup calls further down still do.
			case "Button_YesCharacter" :
			if (GameManager.instance.activePlayer == "Sting") {
				PlayerPrefs.SetInt("Sting", 1);
				PlayerPrefs.SetString("ActivePlayer", "Sting");
				PlayerPrefs.SetInt("Level_Sting", 1);
				// Child 1 of choosePlayer is Sting's model and child 0 is Lioness's. The chosen
				// one crossfades to its select animation and moves to local (0, 0, -1.16), and the
				// other child is hidden.
				UIManager.instance.choosePlayer.transform.GetChild(1).GetComponent<Animation>().CrossFade("CharSelect");
				UIManager.instance.choosePlayer.transform.GetChild(1).localPosition = new Vector3(0f, 0f, -1.16f);
				UIManager.instance.choosePlayer.transform.GetChild(0).gameObject.SetActive(false);
			}
			else if (GameManager.instance.activePlayer == "Lioness") {
				PlayerPrefs.SetInt("Lioness", 1);
				PlayerPrefs.SetString("ActivePlayer", "Lioness");
				PlayerPrefs.SetInt("Level_Lioness", 1);
				UIManager.instance.choosePlayer.transform.GetChild(0).GetComponent<Animation>().CrossFade("L_CharSelect");
				UIManager.instance.choosePlayer.transform.GetChild(0).localPosition = new Vector3(0f, 0f, -1.16f);
				UIManager.instance.choosePlayer.transform.GetChild(1).gameObject.SetActive(false);
			}
			// Player setup, in the same order as Button_SelectCharacter.
			XPManager.instance.CachePlayerLevel();
			XPManager.instance.XPMod();
			UIManager.instance.SetPrefs();
			UIManager.instance.EquipCurrentArmor();
			UIManager.instance.EquipCurrentWeapon();
			// Player_Life is found through the object tagged Player. If no object carries that
			// tag, this line throws and the calls after it do not run.
			GameObject.FindWithTag("Player").GetComponent<Player_Life>().StartLife();
			// The chooser model gets its attack flag and starts its audio and Move2 coroutines.
			// Move2 receives 15 as its argument.
			UIManager.instance.choosePlayer.GetComponent<PlayerSelect>().canAttack = true;
			UIManager.instance.choosePlayer.GetComponent<PlayerSelect>().StartCoroutine("PlayerAudio");
			UIManager.instance.choosePlayer.GetComponent<PlayerSelect>().StartCoroutine("Move2", 15f);
			// The main camera follows the iTween path named CharOut at linear speed, over 6
			// seconds for Sting and 7 for Lioness.
			if (GameManager.instance.activePlayer == "Sting") {
				iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("CharOut"),"time", 6, "easeType", iTween.EaseType.linear));
			}
			else if (GameManager.instance.activePlayer == "Lioness") {
				iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("CharOut"),"time", 7, "easeType", iTween.EaseType.linear));
			}
			// The new-game UI is closed last, after the camera move has started.
			UIManager.instance.DisableNewGameUI();
			break;

			// Hides tutorial object 4 and sets Time.timeScale back to 1.
			case "Button_RageTutorial" :
			UIManager.instance.tutorialObjects[4].SetActive(false);
			Time.timeScale = 1f;
			break;

			// Fills the upgrade confirmation panel for the armor currently shown. The panel is
			// activated and every armor button collider is disabled, so the rest of the armor
			// screen cannot be clicked until Button_UpgradeArmorYes or Button_BackArmorUpgrade
			// enables them again.
			case "Button_UpgradeArmor" :
			UIManager.instance.armorUpgrades[0].SetActive(true);
			foreach (Collider item in UIManager.instance.armorButtonColliders) {
				item.enabled = false;
			}
			// The coin total is read once, as text, for the "have/cost" label. The affordability
			// checks below re-read it from PlayerPrefs.
			int currentCoin = PlayerPrefs.GetInt("CoinTotal");
			string str = currentCoin.ToString();
			// Panel elements: [1] armor name; [2] progress text; [3] and [4] two stat values,
			// where the one the next level raises carries "(+1)" in green; [5] coins over cost,
			// green when affordable and red otherwise. One of labels [11], [12] and [13] is
			// enabled: [11] when affordable, [13] when short of coins, [12] at the last level. At
			// the last level, [5] to [7] are cleared and button [9] is disabled and greyed.
			if (GameManager.instance.activePlayer == "Sting") {
				// Costs per armor and level: armor 0 costs 250 then 500, armor 1 costs 1500 then
				// 3000, armor 2 costs 5000 then 10000. A saved level of 2 is the maximum. A
				// missing level key is shown as level 0.
				if (UIManager.instance.armorCountSting == 0) {
					UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor15");
					if (PlayerPrefs.HasKey("Armor0Level_Sting")) {
						// Level 0 of the first armor: the second stat is marked, going from 1 to
						// "1(+1)". Example: with 180 coins, [5] reads "180/250" in red and label
						// 13 is enabled.
						if (PlayerPrefs.GetInt("Armor0Level_Sting") == 0) {
							UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "1";
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1(+1)";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = str + "/250";
							// The comparison is >=, so exactly 250 coins already counts as
							// affordable.
							if (PlayerPrefs.GetInt("CoinTotal") >= 250) {
								UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
								UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
								UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
							}
							else {
								UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
								UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
							}
						}
						else if (PlayerPrefs.GetInt("Armor0Level_Sting") == 1) {
							UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "2(+1)";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1";
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = str + "/500";
							if (PlayerPrefs.GetInt("CoinTotal") >= 500) {
								UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
								UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
								UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
							}
							else {
								UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
								UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
							}
						}
						else if (PlayerPrefs.GetInt("Armor0Level_Sting") == 2) {
							UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = Localization.instance.Get("armor13");
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "2";
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
							UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
							UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;
							UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
							UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = false;
							UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
						}
					}
					else {
						UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
						UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "1";
						UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
						UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1(+1)";
						UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
						UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = str + "/250";
						if (PlayerPrefs.GetInt("CoinTotal") >= 250) {
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
							UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
							UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
						}
						else {
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
							UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
						}
					}
				}
				else if (UIManager.instance.armorCountSting == 1) {
					UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor16");
					if (PlayerPrefs.HasKey("Armor1Level_Sting")) {
						if (PlayerPrefs.GetInt("Armor1Level_Sting") == 0) {
							UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "3";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2(+1)";
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = str + "/1500";
							if (PlayerPrefs.GetInt("CoinTotal") >= 1500) {
								UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
								UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
								UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
							}
							else {
								UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
								UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
							}
						}
						else if (PlayerPrefs.GetInt("Armor1Level_Sting") == 1) {
							UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "4(+1)";
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = str + "/3000";
							if (PlayerPrefs.GetInt("CoinTotal") >= 3000) {
								UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
								UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
								UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
							}
							else {
								UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
								UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
							}
						}
						else if (PlayerPrefs.GetInt("Armor1Level_Sting") == 2) {
							UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = Localization.instance.Get("armor13");
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "4";
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
							UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
							UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;
							UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = false;
							UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
							UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
							UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
						}
					}
					else {
						UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
						UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "3";
						UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2(+1)";
						UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
						UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
						UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = str + "/1500";
						if (PlayerPrefs.GetInt("CoinTotal") >= 1500) {
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
							UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
							UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
						}
						else {
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
							UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
						}
					}
				}
				else if (UIManager.instance.armorCountSting == 2) {
					UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor17");
					if (PlayerPrefs.HasKey("Armor2Level_Sting")) {
						if (PlayerPrefs.GetInt("Armor2Level_Sting") == 0) {
							UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "5";
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3(+1)";
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = str + "/5000";
							if (PlayerPrefs.GetInt("CoinTotal") >= 5000) {
								UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
								UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
								UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
							}
							else {
								UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
								UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
							}
						}
						else if (PlayerPrefs.GetInt("Armor2Level_Sting") == 1) {
							UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "6(+1)";
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = str + "/10000";
							if (PlayerPrefs.GetInt("CoinTotal") >= 10000) {
								UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
								UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
								UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
							}
							else {
								UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
								UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
							}
						}
						else if (PlayerPrefs.GetInt("Armor2Level_Sting") == 2) {
							UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(3/3) Upgrade Complete";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "6";
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
							UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
							UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;
							UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = false;
							UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
							UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
							UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
						}
					}
					else {
						UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
						UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "5";
						UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3(+1)";
						UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
						UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
						UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = str + "/5000";
						if (PlayerPrefs.GetInt("CoinTotal") >= 5000) {
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
							UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
							UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
						}
						else {
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
							UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
						}
					}
				}
			}
			else if (GameManager.instance.activePlayer == "Lioness") {
				if (UIManager.instance.armorCountLioness == 0) {
					UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor5");
					if (PlayerPrefs.HasKey("Armor0Level_Lioness")) {
						if (PlayerPrefs.GetInt("Armor0Level_Lioness") == 0) {
							UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "1";
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1(+1)";
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = str + "/250";
							if (PlayerPrefs.GetInt("CoinTotal") >= 250) {
								UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
								UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
								UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
							}
							else {
								UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
								UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
							}
						}
						else if (PlayerPrefs.GetInt("Armor0Level_Lioness") == 1) {
							UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "2(+1)";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1";
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = str + "/500";
							if (PlayerPrefs.GetInt("CoinTotal") >= 500) {
								UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
								UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
								UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
							}
							else {
								UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
								UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
							}
						}
						else if (PlayerPrefs.GetInt("Armor0Level_Lioness") == 2) {
							UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(3/3) Upgrade Complete";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "2";
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
							UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
							UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;
							UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = false;
							UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
							UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
							UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
						}
					}
					else {
						UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
						UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "1";
						UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1(+1)";
						UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
						UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
						UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = str + "/250";
						if (PlayerPrefs.GetInt("CoinTotal") >= 250) {
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
							UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
							UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
						}
						else {
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
							UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
						}
					}
				}
				else if (UIManager.instance.armorCountLioness == 1) {
					UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor6");
					if (PlayerPrefs.HasKey("Armor1Level_Lioness")) {
						if (PlayerPrefs.GetInt("Armor1Level_Lioness") == 0) {
							UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "3";
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2(+1)";
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = str + "/1500";
							if (PlayerPrefs.GetInt("CoinTotal") >= 1500) {
								UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
								UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
								UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
							}
							else {
								UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
								UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
							}
						}
						else if (PlayerPrefs.GetInt("Armor1Level_Lioness") == 1) {
							UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "4(+1)";
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = str + "/3000";
							if (PlayerPrefs.GetInt("CoinTotal") >= 3000) {
								UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
								UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
								UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
							}
							else {
								UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
								UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
							}
						}
						else if (PlayerPrefs.GetInt("Armor1Level_Lioness") == 2) {
							UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(3/3) Upgrade Complete";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "4";
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
							UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
							UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;
							UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = false;
							UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
							UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
							UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
						}
					}
					else {
						UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
						UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "3";
						UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2(+1)";
						UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
						UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
						UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = str + "/1500";
						if (PlayerPrefs.GetInt("CoinTotal") >= 1500) {
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
							UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
							UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
						}
						else {
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
							UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
						}
					}
				}
				else if (UIManager.instance.armorCountLioness == 2) {
					UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor7");
					if (PlayerPrefs.HasKey("Armor2Level_Lioness")) {
						if (PlayerPrefs.GetInt("Armor2Level_Lioness") == 1) {
							UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "6(+1)";
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = str + "/10000";
							if (PlayerPrefs.GetInt("CoinTotal") >= 10000) {
								UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
								UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
								UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
							}
							else {
								UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
								UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
								UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
							}
						}
						else if (PlayerPrefs.GetInt("Armor2Level_Lioness") == 2) {
							UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(3/3) Upgrade Complete";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "6";
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3";
							UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
							UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
							UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;
							UIManager.instance.armorUpgrades[9].GetComponent<Collider>().enabled = false;
							UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
							UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
							UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
						}
					}
					else {
						UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
						UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "5";
						UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3(+1)";
						UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
						UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
						UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = str + "/5000";
						if (PlayerPrefs.GetInt("CoinTotal") >= 5000) {
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
							UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
							UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
						}
						else {
							UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
							UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
							UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
						}
					}
				}
			}
			// The armor model camera is switched off while the panel is open.
			// Button_BackArmorUpgrade switches it back on.
			UIManager.instance.armorViewCam.SetActive(false);
			break;

			// Applies the upgrade that the confirmation panel showed. The armor colliders are
			// enabled again first, so they come back whatever follows, including a maxed armor,
			// where no branch matches and nothing else changes.
			case "Button_UpgradeArmorYes" :
			// Coins are read once. The new total is written as this value minus the cost, then
			// read back from PlayerPrefs into CoinManager and the coin label.
			int newCoin = PlayerPrefs.GetInt("CoinTotal");
			int level;
			foreach (Collider item in UIManager.instance.armorButtonColliders) {
				item.enabled = true;
			}
			if (GameManager.instance.activePlayer == "Sting") {
				if (UIManager.instance.armorCountSting == 0) {
					// GetInt returns 0 for a missing key, so an armor never upgraded is treated as
					// level 0, matching what the panel showed.
					level = PlayerPrefs.GetInt("Armor0Level_Sting");
					if (level == 0) {
						// Success path, shared by all twelve character, armor and level branches:
						// set armorCam depth to 0, raise the saved level by one, show the particle
						// and have UIManager hide it a second later, then write the new stat pair
						// to armorLabels[2] and [3]. Example: Sting's armor 0 at level 0 with 300
						// coins becomes level 1, CoinTotal becomes 50, and the labels read 1 and
						// 1.
						if (newCoin >= 250) {
							UIManager.instance.armorCam.depth = 0;
							PlayerPrefs.SetInt("Armor0Level_Sting", 1);
							UIManager.instance.armorParticle.SetActive(true);
							UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
							UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "1";
							UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "1";
							// Only the equipped armor changes gameplay values. The multiplier is
							// the armor index plus 2, and Life is twice the armor index plus the
							// new level, from 1 for armor 0 level 1 up to 6 for armor 2 level 2.
							// Upgrading an armor that is not equipped changes only its level key.
							if (PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting) {
								RageManager.instance.rageMultiplier = 2;
								PlayerPrefs.SetInt("RageMultiplier_Sting", 2);
								PlayerPrefs.SetInt("Life_Sting", 1);
							}
							AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
							PlayerPrefs.SetInt("CoinTotal", newCoin - 250);
							// CoinManager gets the value read back from PlayerPrefs, so the
							// in-memory total and the saved one match after the purchase.
							CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
							coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
							// Closing the panel ends the upgrade. The armor view camera switched
							// off by Button_UpgradeArmor is left as it is.
							UIManager.instance.armorUpgrades[0].SetActive(false);
						}
						else if (newCoin < 250) {
							UIManager.instance.EnableStoreUI();
							IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
							IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();
							UIManager.instance.storeAssets[0].gameObject.SetActive(true);
							UIManager.instance.storeAssets[1].gameObject.SetActive(false);
							UIManager.instance.storeAssets[2].gameObject.SetActive(false);
							Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
							if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);}
							else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);}
							UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
							UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
							UIManager.instance.DisableArmorUI();
						}
					}
					else if (level == 1) {
						if (newCoin >= 500) {
							UIManager.instance.armorCam.depth = 0;
							PlayerPrefs.SetInt("Armor0Level_Sting", 2);
							UIManager.instance.armorParticle.SetActive(true);
							UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
							UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "2";
							UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "1";
							if (PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting) {
								RageManager.instance.rageMultiplier = 2;
								PlayerPrefs.SetInt("RageMultiplier_Sting", 2);
								PlayerPrefs.SetInt("Life_Sting", 2);
							}
							AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
							PlayerPrefs.SetInt("CoinTotal", newCoin - 500);
							CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
							coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
							UIManager.instance.armorUpgrades[0].SetActive(false);
						}
						else if (newCoin < 500) {
							UIManager.instance.EnableStoreUI();
							IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
							IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();
							UIManager.instance.storeAssets[0].gameObject.SetActive(true);
							UIManager.instance.storeAssets[1].gameObject.SetActive(false);
							UIManager.instance.storeAssets[2].gameObject.SetActive(false);
							Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
							if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);}
							else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);}
							UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
							UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
							UIManager.instance.DisableArmorUI();
						}
					}
				}
				else if (UIManager.instance.armorCountSting == 1) {
					level = PlayerPrefs.GetInt("Armor1Level_Sting");
					if (level == 0) {
						if (newCoin >= 1500) {
							UIManager.instance.armorCam.depth = 0;
							PlayerPrefs.SetInt("Armor1Level_Sting", 1);
							UIManager.instance.armorParticle.SetActive(true);
							UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
							UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "3";
							UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "2";
							if (PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting) {
								RageManager.instance.rageMultiplier = 3;
								PlayerPrefs.SetInt("RageMultiplier_Sting", 3);
								PlayerPrefs.SetInt("Life_Sting", 3);
							}
							AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
							PlayerPrefs.SetInt("CoinTotal", newCoin - 1500);
							CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
							coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
							UIManager.instance.armorUpgrades[0].SetActive(false);
						}
						else if (newCoin < 1500) {
							UIManager.instance.EnableStoreUI();
							IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
							IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();
							UIManager.instance.storeAssets[0].gameObject.SetActive(true);
							UIManager.instance.storeAssets[1].gameObject.SetActive(false);
							UIManager.instance.storeAssets[2].gameObject.SetActive(false);
							Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
							if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);}
							else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);}
							UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
							UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
							UIManager.instance.DisableArmorUI();
						}
					}
					else if (level == 1) {
						if (newCoin >= 3000) {
							UIManager.instance.armorCam.depth = 0;
							PlayerPrefs.SetInt("Armor1Level_Sting", 2);
							UIManager.instance.armorParticle.SetActive(true);
							UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
							UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "4";
							UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "2";
							if (PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting) {
								RageManager.instance.rageMultiplier = 3;
								PlayerPrefs.SetInt("RageMultiplier_Sting", 3);
								PlayerPrefs.SetInt("Life_Sting", 4);
							}
							AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
							PlayerPrefs.SetInt("CoinTotal", newCoin - 3000);
							CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
							coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
							UIManager.instance.armorUpgrades[0].SetActive(false);
						}
						else if (newCoin < 3000) {
							UIManager.instance.EnableStoreUI();
							IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
							IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();
							UIManager.instance.storeAssets[0].gameObject.SetActive(true);
							UIManager.instance.storeAssets[1].gameObject.SetActive(false);
							UIManager.instance.storeAssets[2].gameObject.SetActive(false);
							Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
							if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);}
							else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);}
							UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
							UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
							UIManager.instance.DisableArmorUI();
						}
					}
				}
				else if (UIManager.instance.armorCountSting == 2) {
					level = PlayerPrefs.GetInt("Armor2Level_Sting");
					if (level == 0) {
						if (newCoin >= 5000) {
							UIManager.instance.armorCam.depth = 0;
							PlayerPrefs.SetInt("Armor2Level_Sting", 1);
							UIManager.instance.armorParticle.SetActive(true);
							UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
							UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "5";
							UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "3";
							if (PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting) {
								RageManager.instance.rageMultiplier = 4;
								PlayerPrefs.SetInt("RageMultiplier_Sting", 4);
								PlayerPrefs.SetInt("Life_Sting", 5);
							}
							AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
							PlayerPrefs.SetInt("CoinTotal", newCoin - 5000);
							CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
							coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
							UIManager.instance.armorUpgrades[0].SetActive(false);
						}
						else if (newCoin < 5000) {
							UIManager.instance.EnableStoreUI();
							IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
							IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();
							UIManager.instance.storeAssets[0].gameObject.SetActive(true);
							UIManager.instance.storeAssets[1].gameObject.SetActive(false);
							UIManager.instance.storeAssets[2].gameObject.SetActive(false);
							Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
							if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);}
							else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);}
							UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
							UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
							UIManager.instance.DisableArmorUI();
						}
					}
					else if (level == 1) {
						if (newCoin >= 10000) {
							UIManager.instance.armorCam.depth = 0;
							PlayerPrefs.SetInt("Armor2Level_Sting", 2);
							UIManager.instance.armorParticle.SetActive(true);
							UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
							UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "6";
							UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "3";
							if (PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting) {
								RageManager.instance.rageMultiplier = 4;
								PlayerPrefs.SetInt("RageMultiplier_Sting", 4);
								PlayerPrefs.SetInt("Life_Sting", 6);
							}
							AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
							PlayerPrefs.SetInt("CoinTotal", newCoin - 10000);
							CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
							coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
							UIManager.instance.armorUpgrades[0].SetActive(false);
						}
						else if (newCoin < 10000) {
							UIManager.instance.EnableStoreUI();
							IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
							IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();
							UIManager.instance.storeAssets[0].gameObject.SetActive(true);
							UIManager.instance.storeAssets[1].gameObject.SetActive(false);
							UIManager.instance.storeAssets[2].gameObject.SetActive(false);
							Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
							if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);}
							else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);}
							UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
							UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
							UIManager.instance.DisableArmorUI();
						}
					}
				}
			}
			else if (GameManager.instance.activePlayer == "Lioness") {
				if (UIManager.instance.armorCountLioness == 0) {
					level = PlayerPrefs.GetInt("Armor0Level_Lioness");
					if (level == 0) {
						if (newCoin >= 250) {
							UIManager.instance.armorCam.depth = 0;
							PlayerPrefs.SetInt("Armor0Level_Lioness", 1);
							UIManager.instance.armorParticle.SetActive(true);
							UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
							UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "1";
							UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "1";
							if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness) {
								RageManager.instance.rageMultiplier = 2;
								PlayerPrefs.SetInt("RageMultiplier_Lioness", 2);
								PlayerPrefs.SetInt("Life_Lioness", 1);
							}
							AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
							PlayerPrefs.SetInt("CoinTotal", newCoin - 250);
							CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
							coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
							UIManager.instance.armorUpgrades[0].SetActive(false);
						}
						else if (newCoin < 250) {
							UIManager.instance.EnableStoreUI();
							IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
							IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();
							UIManager.instance.storeAssets[0].gameObject.SetActive(true);
							UIManager.instance.storeAssets[1].gameObject.SetActive(false);
							UIManager.instance.storeAssets[2].gameObject.SetActive(false);
							Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
							if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);}
							else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);}
							UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
							UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
							UIManager.instance.DisableArmorUI();
						}
					}
					else if (level == 1) {
						if (newCoin >= 500) {
							UIManager.instance.armorCam.depth = 0;
							PlayerPrefs.SetInt("Armor0Level_Lioness", 2);
							UIManager.instance.armorParticle.SetActive(true);
							UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
							UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "2";
							UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "1";
							if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness) {
								RageManager.instance.rageMultiplier = 2;
								PlayerPrefs.SetInt("RageMultiplier_Lioness", 2);
								PlayerPrefs.SetInt("Life_Lioness", 2);
							}
							AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
							PlayerPrefs.SetInt("CoinTotal", newCoin - 500);
							CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
							coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
							UIManager.instance.armorUpgrades[0].SetActive(false);
						}
						else if (newCoin < 500) {
							UIManager.instance.EnableStoreUI();
							IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
							IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();
							UIManager.instance.storeAssets[0].gameObject.SetActive(true);
							UIManager.instance.storeAssets[1].gameObject.SetActive(false);
							UIManager.instance.storeAssets[2].gameObject.SetActive(false);
							Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
							if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);}
							else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);}
							UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
							UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
							UIManager.instance.DisableArmorUI();
						}
					}
				}
				else if (UIManager.instance.armorCountLioness == 1) {
					level = PlayerPrefs.GetInt("Armor1Level_Lioness");
					if (level == 0) {
						if (newCoin >= 1500) {
							UIManager.instance.armorCam.depth = 0;
							PlayerPrefs.SetInt("Armor1Level_Lioness", 1);
							UIManager.instance.armorParticle.SetActive(true);
							UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
							UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "3";
							UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "2";
							if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness) {
								RageManager.instance.rageMultiplier = 3;
								PlayerPrefs.SetInt("RageMultiplier_Lioness", 3);
								PlayerPrefs.SetInt("Life_Lioness", 3);
							}
							AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
							PlayerPrefs.SetInt("CoinTotal", newCoin - 1500);
							CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
							coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
							UIManager.instance.armorUpgrades[0].SetActive(false);
						}
						else if (newCoin < 1500) {
							UIManager.instance.EnableStoreUI();
							IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
							IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();
							UIManager.instance.storeAssets[0].gameObject.SetActive(true);
							UIManager.instance.storeAssets[1].gameObject.SetActive(false);
							UIManager.instance.storeAssets[2].gameObject.SetActive(false);
							Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
							if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);}
							else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);}
							UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
							UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
							UIManager.instance.DisableArmorUI();
						}
					}
					else if (level == 1) {
						if (newCoin >= 3000) {
							UIManager.instance.armorCam.depth = 0;
							PlayerPrefs.SetInt("Armor1Level_Lioness", 2);
							UIManager.instance.armorParticle.SetActive(true);
							UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
							UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "4";
							UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "2";
							if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness) {
								RageManager.instance.rageMultiplier = 3;
								PlayerPrefs.SetInt("RageMultiplier_Lioness", 3);
								PlayerPrefs.SetInt("Life_Lioness", 4);
							}
							AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
							PlayerPrefs.SetInt("CoinTotal", newCoin - 3000);
							CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
							coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
							UIManager.instance.armorUpgrades[0].SetActive(false);
						}
						else if (newCoin < 3000) {
							UIManager.instance.EnableStoreUI();
							IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
							IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();
							UIManager.instance.storeAssets[0].gameObject.SetActive(true);
							UIManager.instance.storeAssets[1].gameObject.SetActive(false);
							UIManager.instance.storeAssets[2].gameObject.SetActive(false);
							Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
							if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);}
							else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);}
							UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
							UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
							UIManager.instance.DisableArmorUI();
						}
					}
				}
				else if (UIManager.instance.armorCountLioness == 2) {
					level = PlayerPrefs.GetInt("Armor2Level_Lioness");
					if (level == 0) {
						if (newCoin >= 5000) {
							UIManager.instance.armorCam.depth = 0;
							PlayerPrefs.SetInt("Armor2Level_Lioness", 1);
							UIManager.instance.armorParticle.SetActive(true);
							UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
							UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "5";
							UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "3";
							if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness) {
								RageManager.instance.rageMultiplier = 4;
								PlayerPrefs.SetInt("RageMultiplier_Lioness", 4);
								PlayerPrefs.SetInt("Life_Lioness", 5);
							}
							AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
							PlayerPrefs.SetInt("CoinTotal", newCoin - 5000);
							CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
							coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
							UIManager.instance.armorUpgrades[0].SetActive(false);
						}
						else if (newCoin < 5000) {
							UIManager.instance.EnableStoreUI();
							IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
							IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();
							UIManager.instance.storeAssets[0].gameObject.SetActive(true);
							UIManager.instance.storeAssets[1].gameObject.SetActive(false);
							UIManager.instance.storeAssets[2].gameObject.SetActive(false);
							Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
							if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);}
							else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);}
							UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
							UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
							UIManager.instance.DisableArmorUI();
						}
					}
					else if (level == 1) {
						if (newCoin >= 10000) {
							UIManager.instance.armorCam.depth = 0;
							PlayerPrefs.SetInt("Armor2Level_Lioness", 2);
							UIManager.instance.armorParticle.SetActive(true);
							UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
							UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "6";
							UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "3";
							if (PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness) {
								RageManager.instance.rageMultiplier = 4;
								PlayerPrefs.SetInt("RageMultiplier_Lioness", 4);
								PlayerPrefs.SetInt("Life_Lioness", 6);
							}
							AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
							PlayerPrefs.SetInt("CoinTotal", newCoin - 10000);
							CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
							coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
							UIManager.instance.armorUpgrades[0].SetActive(false);
						}
						else if (newCoin < 10000) {
							UIManager.instance.EnableStoreUI();
							IAP_Manager.instance.menuLabels[0].text = PlayerPrefs.GetInt("CoinTotal").ToString();
							IAP_Manager.instance.menuLabels[1].text = PlayerPrefs.GetInt("GemTotal").ToString();
							UIManager.instance.storeAssets[0].gameObject.SetActive(true);
							UIManager.instance.storeAssets[1].gameObject.SetActive(false);
							UIManager.instance.storeAssets[2].gameObject.SetActive(false);
							Transform storeCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
							if (UIManager.instance.is960x640 || UIManager.instance.is1024x768) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4809, storeCam.localPosition.z);}
							else if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) {storeCam.localPosition = new Vector3(storeCam.localPosition.x, 4470, storeCam.localPosition.z);}
							UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
							UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
							UIManager.instance.DisableArmorUI();
						}
					}
				}
			}
			break;

			

			// Cancels the confirmation panel without spending anything: unlocks the armor buttons,
			// shows the armor camera again and hides the panel.
			case "Button_BackArmorUpgrade" :
			foreach (Collider item in UIManager.instance.armorButtonColliders) {
				item.enabled = true;
			}
			UIManager.instance.armorViewCam.SetActive(true);
			UIManager.instance.armorUpgrades[0].SetActive(false);
			break;

			case "Button_Tournaments" :
			break;
			
			// Cancels an ability choice: the ability buttons are unlocked, the ability view is
			// shown again through the parent of abilityViewCam, and the confirmation panel is
			// hidden.
			case "Button_NoAbility" :
			foreach (Collider item in UIManager.instance.abilityButtonColliders) {
				item.enabled = true;
			}
			UIManager.instance.abilityViewCam.parent.gameObject.SetActive(true);
			UIManager.instance.abilitySetPanel.SetActive(false);
			break;

			case "Button_YesAbility" :
			// Confirms UIManager.newAbility as the rage ability, both in RageManager and in
			// PlayerPrefs under RageAbility, before any label is touched.
			RageManager.instance.rageAbility = UIManager.instance.newAbility;
			PlayerPrefs.SetString("RageAbility", UIManager.instance.newAbility);
			// The particle activated below is hidden by UIManager one second later.
			UIManager.instance.Invoke("DeactivateParticleAbilities", 1f);
			// Each ability name maps to one label and particle index: Protection 0, FrenziedBlade
			// 1, KingOfThieves 2, SwiftRunner 3, FavorOfGods 4, Faedora 5. A name not listed is
			// still saved above but changes no label or particle.
			switch (UIManager.instance.newAbility) {
				case "Protection" :
				UIManager.instance.ability[0].text = Localization.instance.Get("ability13");
				UIManager.instance.abilityParticles[0].SetActive(true);
				// Any other label that currently shows the ability13 text is switched to
				// ability14, so at most one label carries the ability13 text after a choice.
				foreach (UILabel item in UIManager.instance.ability) {
					if (!ReferenceEquals(item, UIManager.instance.ability[0])) {
						if (item.text == Localization.instance.Get("ability13")) {
							item.text = Localization.instance.Get("ability14");
						}
					}
				}
				break;

				case "FrenziedBlade" :
				UIManager.instance.ability[1].text = Localization.instance.Get("ability13");
				UIManager.instance.abilityParticles[1].SetActive(true);
				foreach (UILabel item in UIManager.instance.ability) {
					if (!ReferenceEquals(item, UIManager.instance.ability[1])) {
						if (item.text == Localization.instance.Get("ability13")) {
							item.text = Localization.instance.Get("ability14");
						}
					}
				}
				break;

				case "KingOfThieves" :
				UIManager.instance.ability[2].text = Localization.instance.Get("ability13");
				UIManager.instance.abilityParticles[2].SetActive(true);
				foreach (UILabel item in UIManager.instance.ability) {
					if (!ReferenceEquals(item, UIManager.instance.ability[2])) {
						if (item.text == Localization.instance.Get("ability13")) {
							item.text = Localization.instance.Get("ability14");
						}
					}
				}
				break;

				case "SwiftRunner" :
				UIManager.instance.ability[3].text = Localization.instance.Get("ability13");
				UIManager.instance.abilityParticles[3].SetActive(true);
				foreach (UILabel item in UIManager.instance.ability) {
					if (!ReferenceEquals(item, UIManager.instance.ability[3])) {
						if (item.text == Localization.instance.Get("ability13")) {
							item.text = Localization.instance.Get("ability14");
						}
					}
				}
				break;

				case "FavorOfGods" :
				UIManager.instance.ability[4].text = Localization.instance.Get("ability13");
				UIManager.instance.abilityParticles[4].SetActive(true);
				foreach (UILabel item in UIManager.instance.ability) {
					if (!ReferenceEquals(item, UIManager.instance.ability[4])) {
						if (item.text == Localization.instance.Get("ability13")) {
							item.text = Localization.instance.Get("ability14");
						}
					}
				}
				break;

				case "Faedora" :
				UIManager.instance.ability[5].text = Localization.instance.Get("ability13");
				UIManager.instance.abilityParticles[5].SetActive(true);
				foreach (UILabel item in UIManager.instance.ability) {
					if (!ReferenceEquals(item, UIManager.instance.ability[5])) {
						if (item.text == Localization.instance.Get("ability13")) {
							item.text = Localization.instance.Get("ability14");
						}
					}
				}
				break;
			}
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.gemPowerup);
			// abilityCam depth is set to 1. Then the ability buttons are unlocked and the view
			// restored, as in Button_NoAbility.
			UIManager.instance.abilityCam.depth = 1;
			foreach (Collider item in UIManager.instance.abilityButtonColliders) {
				item.enabled = true;
			}
			UIManager.instance.abilityViewCam.parent.gameObject.SetActive(true);
			UIManager.instance.abilitySetPanel.SetActive(false);
			break;

			// Starts a new run through ResetGame. Button_PlayGameFromMenu does the same and also
			// closes the menu UI.
			case "Button_RunAgain" :
			GameManager.instance.ResetGame();
			break;

			case "Button_PlayGameFromMenu" :
			GameManager.instance.ResetGame();
			UIManager.instance.DisableMenuUI();
			break;
			
			// Starts the music fade first and game-over second, the reverse of Button_NoGems.
			case "Button_SkipSaveMe" :
			AudioMusic.instance.StartCoroutine("FadeMusic");
			GameManager.instance.StartCoroutine("ShowGameOverUI");
			break;

			// canSkipRevive is set before the game-over UI is enabled.
			case "Button_NoReviveGO" :
			UIManager.instance.canSkipRevive = true;
			UIManager.instance.EnableGameOverUI();
			break;

			case "Button_GCAchievements" :
			break;

			case "Button_GCLeaderboards" :
			break;

			case "Button_AttackTutorial" :
			// The first-attack tutorial coroutine runs on UIManager and is started by name.
			UIManager.instance.StartCoroutine("ShowFirstAttackTutorial");
			break;

			case "Button_MoreGames":
			break;

			case "Button_LikeFacebook" :
			break;

			case "Button_FollowTwitter" :
			break;

			case "Button_WatchVideo" :
			break;

			// Opens the language picker. Button_CancelLocalization returns to the main UI without
			// changing the language.
			case "Button_SetLocalization" :
			UIManager.instance.EnableLocalizationUI();
			break;

			case "Button_CancelLocalization" :
			UIManager.instance.EnableMainUI();
			break;
			
			// Every language button follows one pattern. It sets Localization.currentLanguage and
			// saves the same string under Language. In the scene with build index 1 it changes the
			// language icon sprite, and in any other scene it asks IntroManager to close its
			// language picker.
			case "Button_ChinaS" :
			Localization.instance.currentLanguage = "Chinese";
			PlayerPrefs.SetString("Language", "Chinese");
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 1) {
				Localization.instance.languageIcon.spriteName = "china_square_icon_64";
			}
			else {
				// IntroManager.instance is reached only outside build index 1, so the intro
				// manager has to exist in whichever other scene shows these buttons.
				IntroManager.instance.StartCoroutine("CloseLanguage");
			}
			// LoadFont receives the value just saved, so the font request and the stored language
			// always match.
			Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));
			break;

			case "Button_ChinaT_HongKong" :
			// Same pattern as Button_ChinaS, with HongKong as the stored language.
			Localization.instance.currentLanguage = "HongKong";
			PlayerPrefs.SetString("Language", "HongKong");
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 1) {
				Localization.instance.languageIcon.spriteName = "hong_kong_square_icon_64";
			}
			else {
				IntroManager.instance.StartCoroutine("CloseLanguage");
			}
			Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));
			break;

			case "Button_ChinaT_Taiwan" :
			// Same pattern, storing Taiwan.
			Localization.instance.currentLanguage = "Taiwan";
			PlayerPrefs.SetString("Language", "Taiwan");
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 1) {
				Localization.instance.languageIcon.spriteName = "republic_of_china_square_icon_64";
			}
			else {
				IntroManager.instance.StartCoroutine("CloseLanguage");
			}
			Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));
			break;

			case "Button_Japan" :
			// Same pattern, storing Japanese.
			Localization.instance.currentLanguage = "Japanese";
			PlayerPrefs.SetString("Language", "Japanese");
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 1) {
				Localization.instance.languageIcon.spriteName = "japan_square_icon_64";
			}
			else {
				IntroManager.instance.StartCoroutine("CloseLanguage");
			}
			Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));
			break;

			case "Button_Mexico" :
			// Same pattern, storing Mexico as its own language value.
			Localization.instance.currentLanguage = "Mexico";
			PlayerPrefs.SetString("Language", "Mexico");
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 1) {
				Localization.instance.languageIcon.spriteName = "mexico_square_icon_64";
			}
			else {
				IntroManager.instance.StartCoroutine("CloseLanguage");
			}
			Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));
			break;

			case "Button_Spain" :
			// Same pattern, storing Spanish.
			Localization.instance.currentLanguage = "Spanish";
			PlayerPrefs.SetString("Language", "Spanish");
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 1) {
				Localization.instance.languageIcon.spriteName = "spain_square_icon_64";
			}
			else {
				IntroManager.instance.StartCoroutine("CloseLanguage");
			}
			Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));
			break;

			case "Button_USA" :
			// Same pattern, storing English.
			Localization.instance.currentLanguage = "English";
			PlayerPrefs.SetString("Language", "English");
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 1) {
				Localization.instance.languageIcon.spriteName = "united_states_of_america_square_icon_64";
			}
			else {
				IntroManager.instance.StartCoroutine("CloseLanguage");
			}
			Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));
			break;

			case "Button_France" :
			// Same pattern, storing French.
			Localization.instance.currentLanguage = "French";
			PlayerPrefs.SetString("Language", "French");
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 1) {
				Localization.instance.languageIcon.spriteName = "france_square_icon_64";
			}
			else {
				IntroManager.instance.StartCoroutine("CloseLanguage");
			}
			Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));
			break;

			case "Button_Germany" :
			// Same pattern, storing German.
			Localization.instance.currentLanguage = "German";
			PlayerPrefs.SetString("Language", "German");
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 1) {
				Localization.instance.languageIcon.spriteName = "germany_square_icon_64";
			}
			else {
				IntroManager.instance.StartCoroutine("CloseLanguage");
			}
			Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));
			break;

			case "Button_Italy" :
			// Same pattern, storing Italian.
			Localization.instance.currentLanguage = "Italian";
			PlayerPrefs.SetString("Language", "Italian");
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 1) {
				Localization.instance.languageIcon.spriteName = "italy_square_icon_64";
			}
			else {
				IntroManager.instance.StartCoroutine("CloseLanguage");
			}
			Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));
			break;


			case "Button_ContinueCutscene":
			// Advances the intro cutscene by matching the current story text against localized
			// cutscene2, cutscene3 and cutscene4. Text matching none of them does nothing.
			if (IntroManager.instance.story.text == Localization.instance.Get("cutscene2")) {
				IntroManager.instance.StartCoroutine("Cutscene2");
			}
			else if (IntroManager.instance.story.text == Localization.instance.Get("cutscene3")) {
				IntroManager.instance.StartCoroutine("Cutscene3");
			}
			else if (IntroManager.instance.story.text == Localization.instance.Get("cutscene4")) {
				// On the last step the game load starts and this button is deactivated, so it
				// receives no further clicks.
				IntroManager.instance.StartCoroutine("LoadGame");
				gameObject.SetActive(false);
			}
			break;

			case "Button_QuitYes":
			// Application.Quit has no effect when running in the editor.
			Application.Quit();
			break;

			case "Button_QuitNo":
			// Dismisses the quit prompt by hiding UIPanels[17].
			UIManager.instance.UIPanels[17].SetActive(false);
			break;
		}
	}

	/// <summary>
	/// Copies GemTotal and CoinTotal from PlayerPrefs into the labels assigned on this button.
	/// Missing keys show as 0, and unassigned labels are skipped.
	/// </summary>
	void UpdateCollectibles() {
		if (gems != null) {gems.text = PlayerPrefs.GetInt("GemTotal").ToString();}
		if (coins != null) {coins.text = PlayerPrefs.GetInt("CoinTotal").ToString();}
	}

	/// <summary>
	/// Slides the two character icons over about one second toward the state in positionInt, which
	/// the arrow click has just flipped. The outgoing icon moves from middle to right, and the
	/// incoming one from left to middle. Icon 0 is Sting's and icon 1 is Lioness's. positionInt 0
	/// brings the active character to the middle, and 1 brings the other one.
	/// </summary>
	IEnumerator MoveCharacterRight() {
		// World positions. The three points differ only in X, each 2 units apart.
		// Button_Characters places the icons with local positions instead.
		Vector3 middle = new Vector3(-107.778f, 1.003524f, -4000.212f);
		Vector3 left = new Vector3(-109.778f, 1.003524f, -4000.212f);
		Vector3 right = new Vector3(-105.778f, 1.003524f, -4000.212f);
		// t advances by scaled Time.deltaTime after each yield, so the slide follows
		// Time.timeScale.
		float t = 0;
		while (t < 1f) {
			if (GameManager.instance.activePlayer == "Sting") {
				// Each frame also rewrites the title and, from the ownership key, either unlocks
				// (prompt char1, lock hidden, select enabled) or locks (prompt char2, lock shown).
				// selectCharacter is only ever enabled in this coroutine, never disabled.
				if (UIManager.instance.positionInt == 0) {
					UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(middle, right, t);
					UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(left, middle, t);
					UIManager.instance.characterTitle.text = Localization.instance.Get("char3");
					if (PlayerPrefs.HasKey("Sting")) {
						characterSelectLabel.text = Localization.instance.Get("char1");
						UIManager.instance.locks[1].SetActive(false);
						UIManager.instance.selectCharacter.enabled = true;
					}
					else {
						characterSelectLabel.text = Localization.instance.Get("char2");
						UIManager.instance.locks[1].SetActive(true);
					}
				}
				else if (UIManager.instance.positionInt == 1) {
					// Dividing t by 1 leaves it unchanged. These lines interpolate exactly like
					// the ones above.
					UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(left, middle, t / 1f);
					UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(middle, right, t / 1f);
					UIManager.instance.characterTitle.text = Localization.instance.Get("char4");
					if (PlayerPrefs.HasKey("Lioness")) {
						characterSelectLabel.text = Localization.instance.Get("char1");
						UIManager.instance.locks[1].SetActive(false);
						UIManager.instance.selectCharacter.enabled = true;
					}
					else {
						characterSelectLabel.text = Localization.instance.Get("char2");
						UIManager.instance.locks[1].SetActive(true);
					}
				}
			}
			else if (GameManager.instance.activePlayer == "Lioness") {
				// With Lioness active, the icon roles swap: icon 1 comes in from the left at
				// positionInt 0, and icon 0 comes in at positionInt 1.
				if (UIManager.instance.positionInt == 0) {
					UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(middle, right, t / 1f);
					UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(left, middle, t / 1f);
					UIManager.instance.characterTitle.text = Localization.instance.Get("char4");
					if (PlayerPrefs.HasKey("Lioness")) {
						characterSelectLabel.text = Localization.instance.Get("char1");
						UIManager.instance.locks[1].SetActive(false);
						UIManager.instance.selectCharacter.enabled = true;
					}
					else {
						characterSelectLabel.text = Localization.instance.Get("char2");
						UIManager.instance.locks[1].SetActive(true);
					}
				}
				else if (UIManager.instance.positionInt == 1) {
					UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(left, middle, t / 1f);
					UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(middle, right, t / 1f);
					UIManager.instance.characterTitle.text = Localization.instance.Get("char3");
					if (PlayerPrefs.HasKey("Sting")) {
						characterSelectLabel.text = Localization.instance.Get("char1");
						UIManager.instance.locks[1].SetActive(false);
						UIManager.instance.selectCharacter.enabled = true;
					}
					else {
						characterSelectLabel.text = Localization.instance.Get("char2");
						UIManager.instance.locks[1].SetActive(true);
					}
				}
			}
			// The first frame draws t = 0, because t is added only after the yield.
			yield return null;
			t += Time.deltaTime;
		}
		// Snaps to exact end positions, because the loop exits before drawing t = 1. With
		// 0.25-second frames it draws t = 0, 0.25, 0.5 and 0.75, and without this block the icons
		// would stop three quarters of the way. An activePlayer other than the two names skips the
		// snap.
		switch (GameManager.instance.activePlayer) {
			case "Lioness" :
			switch (UIManager.instance.positionInt) {
				case 0 :
				UIManager.instance.characterIcon[0].transform.position = right;
				UIManager.instance.characterIcon[1].transform.position = middle;
				break;

				case 1 :
				UIManager.instance.characterIcon[0].transform.position = middle;
				UIManager.instance.characterIcon[1].transform.position = right;
				break;
			}
			break;

			case "Sting" :
			switch (UIManager.instance.positionInt) {
				case 0 :
				UIManager.instance.characterIcon[1].transform.position = right;
				UIManager.instance.characterIcon[0].transform.position = middle;
				break;

				case 1 :
				UIManager.instance.characterIcon[1].transform.position = middle;
				UIManager.instance.characterIcon[0].transform.position = right;
				break;
			}
			break;
		}
	}

	/// <summary>
	/// Mirror of MoveCharacterRight: the outgoing icon moves from middle to left and the incoming
	/// one from right to middle. It has the same per-frame title and lock updates, the same
	/// one-second timing and the same final snap.
	/// </summary>
	IEnumerator MoveCharacterLeft() {
		Vector3 middle = new Vector3(-107.778f, 1.003524f, -4000.212f);
		Vector3 left = new Vector3(-109.778f, 1.003524f, -4000.212f);
		Vector3 right = new Vector3(-105.778f, 1.003524f, -4000.212f);
		float t = 0;
		while (t < 1f) {
			if (GameManager.instance.activePlayer == "Sting") {
				if (UIManager.instance.positionInt == 0) {
					UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(middle, left, t);
					UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(right, middle, t);
					UIManager.instance.characterTitle.text = Localization.instance.Get("char3");
					if (PlayerPrefs.HasKey("Sting")) {
						characterSelectLabel.text = Localization.instance.Get("char1");
						UIManager.instance.locks[1].SetActive(false);
						UIManager.instance.selectCharacter.enabled = true;
					}
					else {
						characterSelectLabel.text = Localization.instance.Get("char2");
						UIManager.instance.locks[1].SetActive(true);
					}
				}
				else if (UIManager.instance.positionInt == 1) {
					UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(right, middle, t / 1f);
					UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(middle, left, t / 1f);
					UIManager.instance.characterTitle.text = Localization.instance.Get("char4");
					if (PlayerPrefs.HasKey("Lioness")) {
						characterSelectLabel.text = Localization.instance.Get("char1");
						UIManager.instance.locks[1].SetActive(false);
						UIManager.instance.selectCharacter.enabled = true;
					}
					else {
						characterSelectLabel.text = Localization.instance.Get("char2");
						UIManager.instance.locks[1].SetActive(true);
					}
				}
			}
			else if (GameManager.instance.activePlayer == "Lioness") {
				// With Lioness active at positionInt 0, icon 0 leaves to the left and icon 1 comes
				// in from the right.
				if (UIManager.instance.positionInt == 0) {
					UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(middle, left, t / 1f);
					UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(right, middle, t / 1f);
					UIManager.instance.characterTitle.text = Localization.instance.Get("char4");
					if (PlayerPrefs.HasKey("Lioness")) {
						characterSelectLabel.text = Localization.instance.Get("char1");
						UIManager.instance.locks[1].SetActive(false);
						UIManager.instance.selectCharacter.enabled = true;
					}
					else {
						characterSelectLabel.text = Localization.instance.Get("char2");
						UIManager.instance.locks[1].SetActive(true);
					}
				}
				else if (UIManager.instance.positionInt == 1) {
					UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(right, middle, t / 1f);
					UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(middle, left, t / 1f);
					UIManager.instance.characterTitle.text = Localization.instance.Get("char3");
					if (PlayerPrefs.HasKey("Sting")) {
						characterSelectLabel.text = Localization.instance.Get("char1");
						UIManager.instance.locks[1].SetActive(false);
						UIManager.instance.selectCharacter.enabled = true;
					}
					else {
						characterSelectLabel.text = Localization.instance.Get("char2");
						UIManager.instance.locks[1].SetActive(true);
					}
				}
			}
			// As in the right slide, t is added after the yield, so the frame at t = 0 is drawn
			// first.
			yield return null;
			t += Time.deltaTime;
		}
		// Final snap to the left and middle points, for the same reason as in MoveCharacterRight.
		// An activePlayer other than the two names leaves the icons where the loop stopped.
		switch (GameManager.instance.activePlayer) {
			case "Lioness" :
			switch (UIManager.instance.positionInt) {
				case 0 :
				UIManager.instance.characterIcon[0].transform.position = left;
				UIManager.instance.characterIcon[1].transform.position = middle;
				break;

				case 1 :
				UIManager.instance.characterIcon[0].transform.position = middle;
				UIManager.instance.characterIcon[1].transform.position = left;
				break;
			}
			break;

			case "Sting" :
			switch (UIManager.instance.positionInt) {
				case 0 :
				UIManager.instance.characterIcon[1].transform.position = left;
				UIManager.instance.characterIcon[0].transform.position = middle;
				break;

				case 1 :
				UIManager.instance.characterIcon[1].transform.position = middle;
				UIManager.instance.characterIcon[0].transform.position = left;
				break;
			}
			break;
		}
	}
}
