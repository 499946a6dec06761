using UnityEngine;

/// <summary>
/// The particle objects on the player: coins and gem for a pick-up, and the halo shown before the
/// boss.
/// </summary>
public class Player_Particles : MonoBehaviour {
	public static Player_Particles instance;

	public GameObject coins;
	public GameObject gem;
	public GameObject bossHalo;

	void Awake () {
		instance = this;
	}

	public void EnableCoins () {
		coins.SetActive(true);
	}

	public void DisableCoins () {
		coins.SetActive(false);
	}

	public void EnableGem () {
		gem.SetActive(true);
	}

	public void DisableGem () {
		gem.SetActive(false);
	}

	public void DisableBossHalo () {
		bossHalo.SetActive(false);
	}
}
