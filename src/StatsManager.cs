using UnityEngine;

/// <summary>
/// The saved coin stats; CoinManager.GameOverAddCoin updates and saves them.
/// </summary>
public class StatsManager : MonoBehaviour {
	public static StatsManager instance;

	[System.NonSerialized]
	public int mostCoins;
	[System.NonSerialized]
	public int totalCoins;

	void Awake () {
		instance = this;
		mostCoins = PlayerPrefs.GetInt("MostCoins");
		totalCoins = PlayerPrefs.GetInt("TotalCoinsStat");
	}
}
