using UnityEngine;

/// <summary>
/// The coin stats, read from and written to the saved ones, so coins a challenge reward adds to
/// TotalCoinsStat stay; CoinManager.GameOverAddCoin updates them.
/// </summary>
public class StatsManager : MonoBehaviour {
	public static StatsManager instance;

	public int mostCoins {
		get { return PlayerPrefs.GetInt("MostCoins"); }
		set { PlayerPrefs.SetInt("MostCoins", value); }
	}

	public int totalCoins {
		get { return PlayerPrefs.GetInt("TotalCoinsStat"); }
		set { PlayerPrefs.SetInt("TotalCoinsStat", value); }
	}

	void Awake () {
		instance = this;
	}
}
