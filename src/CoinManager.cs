/*
 * Tracks the coins earned in one run and the lifetime coin and gem totals, which are kept in
 * PlayerPrefs. Awake publishes the static instance. Start loads the totals, reads the active
 * character's thievery bonus and caches the coin multiplier. AddEnemyCoins, AddTreasure and
 * AddNimusTreasure then add to both coinCount and coinTotal and refresh the label. Gem changes are
 * written to PlayerPrefs at once. coinTotal is written back only by GameOverAddCoin, and
 * ResetCoins reloads it from there.
 */
using UnityEngine;
using System.Collections;

public class CoinManager : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so other scripts can reach it only after this object has woken.
	/// </summary>
	public static CoinManager instance;

	/// <summary>
	/// Saved total plus this run's earnings. Every award adds to it, but it is persisted only in
	/// GameOverAddCoin.
	/// </summary>
	[System.NonSerialized]
	public int coinTotal;
	/// <summary>
	/// Coins earned since the run started or since ResetCoins, and the value shown in coinLabel.
	/// </summary>
	[System.NonSerialized]
	public int coinCount;
	private int enemyCoins;
	/// <summary>
	/// Flat bonus added to each enemy roll before the multiplier. It is loaded per character in
	/// Start and stays 0 if that character has no saved value.
	/// </summary>
	[System.NonSerialized]
	public int thievery;
	public UILabel coinLabel;
	public UILabel coinLabelGameOverTotal;
	[System.NonSerialized]
	public int gemCount;

	/// <summary>
	/// Set elsewhere and used by AddEnemyCoins to pick the roll range. A value outside 1..5 matches
	/// no case, so enemyCoins keeps whatever it held before.
	/// </summary>
	[System.NonSerialized]
	public int enemyLevel;
	/// <summary>
	/// While true, each enemy award is tripled on top of the multiplier.
	/// </summary>
	[System.NonSerialized]
	public bool thief;

	[System.NonSerialized]
	public int multiplier;

	void Awake () {
		instance = this;
	}
	void Start () {
		StartRun ();

		// If the active player is neither named character, thievery keeps its current value, which
		// is 0 for a fresh component.
		if (GameManager.instance.activePlayer == "Sting") {
			if (PlayerPrefs.HasKey ("Thievery_Sting")) {
				thievery = PlayerPrefs.GetInt ("Thievery_Sting");
			} else {
				thievery = 0;
			}
		} else if (GameManager.instance.activePlayer == "Lioness") {
			if (PlayerPrefs.HasKey ("Thievery_Lioness")) {
				thievery = PlayerPrefs.GetInt ("Thievery_Lioness");
			} else {
				thievery = 0;
			}
		}

		CacheMultiplier ();
	}

	/// <summary>
	/// TripleCoins wins whenever it exists, so having both keys still gives 3. Call this again
	/// after either key changes, because Start reads it only once.
	/// </summary>
	public void CacheMultiplier() {
		if (PlayerPrefs.HasKey ("TripleCoins")) {
			multiplier = 3;
		} else if (PlayerPrefs.HasKey ("DoubleCoins") && !PlayerPrefs.HasKey("TripleCoins")) {
			multiplier = 2;
		} else {
			multiplier = 1;
		}
	}

	/// <summary>
	/// Zeroes the run count and loads the saved totals. Missing keys are seeded: 0 coins and 5
	/// gems.
	/// </summary>
	private void StartRun () {
		coinCount = 0;
		if (PlayerPrefs.HasKey ("CoinTotal")) {
			coinTotal = PlayerPrefs.GetInt ("CoinTotal");
		} else {
			coinTotal = 0;
			PlayerPrefs.SetInt ("CoinTotal", 0);
		}

		if (PlayerPrefs.HasKey ("GemTotal")) {
			gemCount = PlayerPrefs.GetInt ("GemTotal");

			if (PlayerPrefs.HasKey ("VIP")) {
				// The marker key is "VIP_" followed by today's date, so the 25-gem bonus is
				// granted at most once per calendar day. Only the key's presence matters, not its
				// stored value.
				if (!PlayerPrefs.HasKey ("VIP_" + System.DateTime.Today.Date.ToString ("yyyy/MM/dd"))) {
					gemCount += 25;
					PlayerPrefs.SetInt ("GemTotal", gemCount);
					PlayerPrefs.SetInt ("VIP_" + System.DateTime.Today.Date.ToString ("yyyy/MM/dd"), 0);
				}
			}
		} else {
			gemCount = 5;
			PlayerPrefs.SetInt ("GemTotal", 5);
		}
	}

	/// <summary>
	/// Unity's integer Random.Range excludes its max, so level n rolls 1..n. Example: level 3,
	/// thievery 1, multiplier 2 and a roll of 2 give (2+1)*2 = 6 coins, or 18 with thief set.
	/// </summary>
	public void AddEnemyCoins () {
		switch (enemyLevel) {
		case 1: 
			// The max is exclusive, so a level 1 enemy always rolls exactly 1.
			enemyCoins = (Random.Range (1, 2) + thievery) * multiplier;
			break;
		case 2: 
			enemyCoins = (Random.Range (1, 3) + thievery) * multiplier;
			break;
		case 3: 
			enemyCoins = (Random.Range (1, 4) + thievery) * multiplier;
			break;
		case 4: 
			enemyCoins = (Random.Range (1, 5) + thievery) * multiplier;
			break;
		case 5: 
			enemyCoins = (Random.Range (1, 6) + thievery) * multiplier;
			break;
		}

		if (!thief) {
			coinCount += enemyCoins;
			coinTotal += enemyCoins;
		} else {
			coinCount += enemyCoins * 3;
			coinTotal += enemyCoins * 3;
		}

		coinLabel.text = coinCount.ToString ();

	}

	/// <summary>
	/// Persists immediately, unlike coins.
	/// </summary>
	public void AddGem() {
		gemCount++;
		PlayerPrefs.SetInt ("GemTotal", gemCount);
	}

	/// <summary>
	/// A coroutine, so callers must start it with StartCoroutine. The tutorial always gives 5
	/// coins. Otherwise a roll of 0..49 gives a gem on 0 (1 in 50), or else 5..9 coins. Neither the
	/// multiplier nor thievery is applied here.
	/// </summary>
	public IEnumerator AddTreasure ()
	{
		if (GameManager.instance.tutorial) {
			coinCount += 5;
			coinTotal += 5;

			AudioSound.instance.GetComponent<AudioSource> ().PlayOneShot (AudioSound.instance.equipSound);
			AudioSound.instance.GetComponent<AudioSource> ().PlayOneShot (AudioSound.instance.coinsBattle);

			coinLabel.text = coinCount.ToString ();

			// The particles stay on for one second before they are switched off.
			yield return new WaitForSeconds (1f);
			Player_Particles.instance.DisableCoins ();
		} else {
			int treasure = Random.Range (0, 50);

			if (treasure != 0) {
				Player_Particles.instance.EnableCoins ();

				if (!GameManager.instance.tutorial) {
					int randomCoin = Random.Range (5, 10);
					coinCount += randomCoin;
					coinTotal += randomCoin;

					AudioSound.instance.GetComponent<AudioSource> ().PlayOneShot (AudioSound.instance.equipSound);
					AudioSound.instance.GetComponent<AudioSource> ().PlayOneShot (AudioSound.instance.coinsBattle);

					coinLabel.text = coinCount.ToString ();

					yield return new WaitForSeconds (1f);
					Player_Particles.instance.DisableCoins ();
				}
			} else {
				Player_Particles.instance.EnableGem ();
				gemCount++;

				PlayerPrefs.SetInt ("GemTotal", gemCount);

				AudioSound.instance.GetComponent<AudioSource> ().PlayOneShot (AudioSound.instance.gemPowerup);
				yield return new WaitForSeconds (1f);
				Player_Particles.instance.DisableGem ();
			}
		}
	}

	/// <summary>
	/// Boss reward: 50..99 coins and 1..4 gems, because both maximums are exclusive. The coin and
	/// gem particles both run for one second. Only the gems are saved here.
	/// </summary>
	public IEnumerator AddNimusTreasure () {
		int treasure = Random.Range (50, 100);
		int gem = Random.Range (1,5);

		Player_Particles.instance.EnableCoins ();

		coinCount += treasure;
		coinTotal += treasure;

		AudioSound.instance.GetComponent<AudioSource> ().PlayOneShot (AudioSound.instance.equipSound);
		AudioSound.instance.GetComponent<AudioSource> ().PlayOneShot (AudioSound.instance.coinsBattle);

		coinLabel.text = coinCount.ToString ();

		Player_Particles.instance.EnableGem ();
		gemCount += gem;
		PlayerPrefs.SetInt ("GemTotal", gemCount);

		AudioSound.instance.GetComponent<AudioSource> ().PlayOneShot (AudioSound.instance.gemPowerup);
		yield return new WaitForSeconds (1f);
		Player_Particles.instance.DisableGem ();

		Player_Particles.instance.DisableCoins ();
	}

	/// <summary>
	/// Must run before ResetCoins at game over, or the run's coins never reach PlayerPrefs. The
	/// best-run record is replaced only when strictly beaten.
	/// </summary>
	public void GameOverAddCoin () {
		if (StatsManager.instance.mostCoins < coinCount) {
			StatsManager.instance.mostCoins = coinCount;
			PlayerPrefs.SetInt ("MostCoins", coinCount);
		}

		StatsManager.instance.totalCoins += coinCount;
		PlayerPrefs.SetInt ("TotalCoinsStat", StatsManager.instance.totalCoins);

		PlayerPrefs.SetInt ("CoinTotal", coinTotal);
		coinLabelGameOverTotal.text = coinTotal.ToString ();
	}

	/// <summary>
	/// Reloading from PlayerPrefs drops any coins in coinTotal that GameOverAddCoin has not yet
	/// saved.
	/// </summary>
	public void ResetCoins () {
		coinTotal = PlayerPrefs.GetInt ("CoinTotal");
		coinCount = 0;
		coinLabel.text = coinCount.ToString ();
	}
}
