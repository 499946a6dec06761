using UnityEngine;

/// <summary>
/// The player's lives for one run. Obstacles (dragon fire, a bomb's blast) each cost one; the last
/// one ends the run and opens the game-over screen with the revive offer.
/// </summary>
public class Player_Life : MonoBehaviour {
	public static Player_Life instance;

	/// <summary>
	/// Deaths in this run; the revive price grows with it.
	/// </summary>
	[System.NonSerialized]
	public int deathCount;
	[System.NonSerialized]
	public int life;

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// One life, plus the extra lives the active hero's armour upgrades saved in "Life_" + hero.
	/// </summary>
	public void StartLife () {
		life = 1 + PlayerPrefs.GetInt("Life_" + GameManager.instance.activePlayer);
		deathCount = 0;
	}

	void OnTriggerEnter (Collider other) {
		if (other.tag == "Obstacle") {
			life--;
			if (life == 0) {
				deathCount++;
				// The run stops where the player fell.
				Player_Controller.instance.state = null;
				ScoreManager.instance.canCount = false;
				UIManager.instance.canShowGem = true;
				UIManager.instance.EnableGameOverUI();
			}
		}
	}
}
