using UnityEngine;
using System.Collections;

/// <summary>
/// Starts, stops and revives runs. It sits on the object that also holds the daily rewards, coin,
/// challenge, score, XP, rage and stats managers.
/// </summary>
public class GameManager : MonoBehaviour {
	public static GameManager instance;

	// "Sting" or "Lioness"; null until a hero is chosen.
	[System.NonSerialized]
	public string activePlayer;
	public bool tutorial;
	public Transform playerStart;

	// The camera's far clip plane for a run; the menus use a shorter one.
	private float farClipPlane;
	// A game over waits for the music fade; a second one is not started meanwhile.
	private bool gameOverPending;

	void Awake () {
		instance = this;

		if (PlayerPrefs.HasKey ("ActivePlayer")) {
			activePlayer = PlayerPrefs.GetString ("ActivePlayer");
		} else {
			activePlayer = null;
		}

		farClipPlane = Camera.main.farClipPlane;
	}

	void Start () {
		// The streak is set up only when a reward is due; a claim made today is no gap.
		DailyRewardsManager daily = GetComponent<DailyRewardsManager> ();
		if (daily.canReward) {
			daily.Initialize ();
		}
	}

	/// <summary>
	/// Starts a run from the player start.
	/// </summary>
	public void ResetGame () {
		Time.timeScale = 1;
		Camera.main.farClipPlane = farClipPlane;
		AudioMusic.instance.PlayMusic ();
		TrackPool.instance.LayTrack ();

		CoinManager.instance.ResetCoins ();
		Player_Life.instance.StartLife ();
		ChallengesManager.instance.reviveCount = 0;

		Player_Controller.instance.transform.position = playerStart.position;
		Player_Controller.instance.transform.rotation = playerStart.rotation;
		Player_Controller.instance.state = "Running";

		ScoreManager.instance.score = 0;
		ScoreManager.instance.canCount = true;
		NimusBattleManager.instance.nimusDefeated = false;

		ClearGameOverFlags ();
		UIManager.instance.DisableGameOverUI ();
		// The game panel, hidden when a run was left for the menu.
		UIManager.instance.UIPanels [10].SetActive (true);

		if (PlayerPrefs.HasKey ("ProVersion")) {
			UIManager.instance.pauseButtons [0].SetActive (true);
		} else {
			UIManager.instance.pauseButtons [1].SetActive (true);
		}

		Camera.main.GetComponent<Camera_FollowPlayer> ().enabled = true;
		Camera.main.GetComponent<Camera_IntroFlyBy> ().enabled = false;
	}

	/// <summary>
	/// Restart starts a new run; otherwise the run stops and the camera goes back to the menu.
	/// </summary>
	public void ResetFromPause (bool restart) {
		if (restart) {
			ResetGame ();
		} else {
			StopRun ();

			// The menu pose, as Button_Home sets it.
			Camera.main.transform.position = new Vector3 (0, 7f, -60f);
			Camera.main.transform.LookAt (new Vector3 (0, 2f, -100f));
		}
	}

	// The player stops, the score stops counting and the camera stops following.
	void StopRun () {
		Player_Controller.instance.state = null;
		ScoreManager.instance.canCount = false;
		Camera.main.GetComponent<Camera_FollowPlayer> ().enabled = false;
	}

	// No revive, no gem offer and no skip pending: the game-over screen shows the results.
	void ClearGameOverFlags () {
		UIManager.instance.canGetGem = false;
		UIManager.instance.canShowGem = false;
		UIManager.instance.canSkipRevive = false;
		UIManager.instance.revive = false;
	}

	/// <summary>
	/// Fades both logos out over a second, then hides them.
	/// </summary>
	public IEnumerator FadeLogo () {
		UITexture logoTexture = UIManager.instance.mainUIAssets [2].GetComponent<UITexture> ();
		UISprite logoSprite = UIManager.instance.mainUIAssets [4].GetComponent<UISprite> ();

		for (float t = 0f; t < 1f; t += Time.deltaTime) {
			logoTexture.color = Color.Lerp (Color.white, Color.clear, t);
			logoSprite.color = Color.Lerp (Color.white, Color.clear, t);
			yield return null;
		}

		logoTexture.color = Color.clear;
		logoSprite.color = Color.clear;
		UIManager.instance.mainUIAssets [2].SetActive (false);
		UIManager.instance.mainUIAssets [4].SetActive (false);
	}

	/// <summary>
	/// Ends the run: saves the coins and stats, then shows the results.
	/// </summary>
	public IEnumerator ShowGameOverUI () {
		if (gameOverPending) {
			yield break;
		}
		gameOverPending = true;
		// The music fades out over this second.
		yield return new WaitForSeconds (1f);
		gameOverPending = false;

		StopRun ();

		CoinManager.instance.GameOverAddCoin ();
		PlayerPrefs.SetInt ("TotalGames", PlayerPrefs.GetInt ("TotalGames") + 1);
		PlayerPrefs.SetInt ("ChallengeScore", Mathf.Max (PlayerPrefs.GetInt ("ChallengeScore"), ScoreManager.instance.score));

		ClearGameOverFlags ();
		UIManager.instance.EnableGameOverUI ();
	}

	/// <summary>
	/// Gives the lives back and resumes the run after the countdown. The death count is kept, as
	/// it sets the price of the next revive.
	/// </summary>
	public IEnumerator RevivePlayer () {
		// A revive cancels a game over still waiting for the music fade.
		StopCoroutine ("ShowGameOverUI");
		gameOverPending = false;

		int deaths = Player_Life.instance.deathCount;
		Player_Life.instance.StartLife ();
		Player_Life.instance.deathCount = deaths;
		ChallengesManager.instance.reviveCount++;

		Player_Controller.instance.state = "Running";
		ScoreManager.instance.canCount = true;
		// Held almost still until the countdown ends.
		Time.timeScale = 0.0001f;

		UIManager.instance.revive = true;
		UIManager.instance.EnableGameOverUI ();
		yield return UIManager.instance.StartCoroutine ("CountDown");
	}
}
