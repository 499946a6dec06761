/*
 * Runs a seven-step daily login reward kept in PlayerPrefs. "Daily" holds the day of year of the
 * last claim, and Awake clears canReward when it equals today. "Day1" to "Day7" mark claimed
 * steps, each holding the day of year it was claimed. SetupDailyRewards greys the claimed steps
 * when the streak is still alive and deletes the step keys when it has broken. CollectReward finds
 * the highest claimed step and grants the next one, or step 1 when none exist. It then shows the
 * main UI again and closes panel 18.
 */
using UnityEngine;

public class DailyRewardsManager : MonoBehaviour {

	public Transform[] rewards;

	public bool canReward = true;

	void Awake () {
		// Only the day of year is compared, so a claim on the same day number in a different year
		// also blocks the reward.
		if (PlayerPrefs.HasKey ("Daily")) {
			if (System.DateTime.Today.DayOfYear == PlayerPrefs.GetInt ("Daily")) {
				canReward = false;
			} else {
				PlayerPrefs.DeleteKey ("Daily");
			}
		}
	}

	public void Initialize () {
		UIManager.instance.UIPanels [18].SetActive (false);
		SetupDailyRewards ();
	}

	public void SetupDailyRewards () {
		// Once step 7 has been claimed, nothing is greyed or reset here.
		if (PlayerPrefs.HasKey ("Day7")) {
			return;
		} else {
			// Scanning down from 7 finds the highest claimed step first.
			for (int i = 7; i > 0; i--) {
				if (PlayerPrefs.HasKey ("Day" + i)) {
					// A claim yesterday keeps the streak, and steps 1..i are greyed as collected.
					// Yesterday is taken from the date, so a year end (365 followed by 1) keeps it.
					if (System.DateTime.Today.AddDays (-1).DayOfYear == PlayerPrefs.GetInt ("Day" + i)) {
						for (int j = i; j > 0; j--) {
							// Steps are 1-based and rewards is 0-based. For example, step 3 greys
							// rewards[2], rewards[1] and rewards[0].
							Transform[] children = rewards [j - 1].GetComponentsInChildren<Transform> (true);
							foreach (Transform child in children) {
								if (child.GetComponent<UISprite> () != null) {
									child.GetComponent<UISprite> ().color = Color.gray;
								}
								if (child.GetComponent<UILabel> () != null) {
									child.GetComponent<UILabel> ().color = Color.gray;
								}
							}
						}

						break;
					} else {
						// Deletes Day1 to Day6, since k stops before 7. For example, Day3 from two
						// days ago deletes every step key, so the next claim starts again at step
						// 1.
						for (int k = 1; k < 7; k++) {
							if (PlayerPrefs.HasKey ("Day" + k)) {
								PlayerPrefs.DeleteKey ("Day" + k);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Totals are read from PlayerPrefs, not from CoinManager. Only gemCount is copied back into
	/// CoinManager.
	/// </summary>
	public void CollectReward () {
		int coins = PlayerPrefs.GetInt ("CoinTotal");
		int gems = PlayerPrefs.GetInt ("GemTotal");

		for (int i = 7; i > 0; i--) {
			if (PlayerPrefs.HasKey ("Day" + i)) {
				// The highest claimed step i leads to step i + 1, which is stamped with today. For
				// example, holding Day2 writes Day3 and adds 20 coins.
				PlayerPrefs.SetInt ("Day" + (i + 1), System.DateTime.Today.DayOfYear);

				switch (i + 1) {
				case 2: 
					gems += 1;
					AudioSound.instance.GetComponent<AudioSource> ().PlayOneShot (AudioSound.instance.favorGods);
					break;
				case 3: 
					coins += 20;
					AudioSound.instance.GetComponent<AudioSource> ().PlayOneShot (AudioSound.instance.coinsMenu);
					break;
				case 4: 
					gems += 2;
					AudioSound.instance.GetComponent<AudioSource> ().PlayOneShot (AudioSound.instance.favorGods);
					break;
				case 5: 
					coins += 30;
					AudioSound.instance.GetComponent<AudioSource> ().PlayOneShot (AudioSound.instance.coinsMenu);
					break;
				case 6: 
					coins += 40;
					AudioSound.instance.GetComponent<AudioSource> ().PlayOneShot (AudioSound.instance.coinsMenu);
					break;
				case 7: 
					coins += 50;
					gems += 3;
					AudioSound.instance.GetComponent<AudioSource> ().PlayOneShot (AudioSound.instance.coinsMenu);
					break;
				}

				PlayerPrefs.SetInt ("CoinTotal", coins);
				PlayerPrefs.SetInt ("GemTotal", gems);
				CoinManager.instance.gemCount = gems;

				// With neither character key, only asset 3 is shown. Otherwise every asset except
				// 3 is shown.
				if (!PlayerPrefs.HasKey ("Sting") && !PlayerPrefs.HasKey ("Lioness")) {
					UIManager.instance.mainUIAssets [3].SetActive (true);
				} else if (PlayerPrefs.HasKey ("Sting") || PlayerPrefs.HasKey ("Lioness")) {
					foreach (GameObject go in UIManager.instance.mainUIAssets) {
						if (!ReferenceEquals (go, UIManager.instance.mainUIAssets [3])) {
							go.SetActive (true);
						}
					}
				}

				UIManager.instance.mainUIAssets [2].GetComponent<UITexture> ().enabled = true;
				UIManager.instance.mainUIAssets [2].GetComponent<UITexture> ().color = Color.white;
				UIManager.instance.mainUIAssets [4].GetComponent<UISprite> ().enabled = true;
				UIManager.instance.mainUIAssets [4].GetComponent<UISprite> ().color = Color.white;
				UIManager.instance.mainUIAssets [5].SetActive (true);
				PlayerPrefs.SetInt ("Daily", System.DateTime.Today.DayOfYear);
				UIManager.instance.UIPanels [18].SetActive (false);
				// The return stops the step 1 grant below from also running.
				return;
			}
		}

		// No step key exists, so this is step 1: 10 coins, and Day1 is stamped with today.
		AudioSound.instance.GetComponent<AudioSource> ().PlayOneShot (AudioSound.instance.coinsMenu);
		coins += 10;

		PlayerPrefs.SetInt ("CoinTotal", coins);
		PlayerPrefs.SetInt ("Day1", System.DateTime.Today.DayOfYear);

		if (!PlayerPrefs.HasKey ("Sting") && !PlayerPrefs.HasKey ("Lioness")) {
			UIManager.instance.mainUIAssets [3].SetActive (true);
		} else if (PlayerPrefs.HasKey ("Sting") || PlayerPrefs.HasKey ("Lioness")) {
			foreach (GameObject go in UIManager.instance.mainUIAssets) {
				if (!ReferenceEquals (go, UIManager.instance.mainUIAssets [3])) {
					go.SetActive (true);
				}
			}
		}

		UIManager.instance.mainUIAssets [2].GetComponent<UITexture> ().enabled = true;
		UIManager.instance.mainUIAssets [2].GetComponent<UITexture> ().color = Color.white;
		UIManager.instance.mainUIAssets [4].GetComponent<UISprite> ().enabled = true;
		UIManager.instance.mainUIAssets [4].GetComponent<UISprite> ().color = Color.white;
		UIManager.instance.mainUIAssets [5].SetActive (true);
		PlayerPrefs.SetInt ("Daily", System.DateTime.Today.DayOfYear);
		UIManager.instance.UIPanels [18].SetActive (false);
	}
}
