/*
 * Plays the level 6 boss finishing cutscene. On entering the trigger, InitiateCutscene fades to
 * black, moves the player to a start point, runs iTween paths through cutscene cameras 0 and 1,
 * then starts FinishingBlow, which loops a swipe-down prompt. Each frame Update plays animations
 * chosen by the string state and, when Player_Controller reports the expected swipe, stops the
 * prompt and moves on. The chain runs Hit, Crawl, then the swipe-up prompt Punt, then AnimatePunt.
 * AnimatePunt marks Nimus defeated, puts Nimus and the player back, and restores the main camera
 * and scoring. Coroutines are started and stopped by name, so the strings must match the method
 * names.
 */
using UnityEngine;
using System.Collections;

public class CutsceneManager : MonoBehaviour {
	public static CutsceneManager instance;

	/// <summary>
	/// Hidden in Start and shown only while the cutscene runs.
	/// </summary>
	public GameObject scenery;

	private GameObject player;
	public Collider triggerCutscene;

	public GameObject nimus;
	/// <summary>
	/// Captured in Start and restored at the end of AnimatePunt, so Nimus stands in place for any
	/// later run.
	/// </summary>
	private Vector3 nimusStartPos;
	private Quaternion nimusStartRot;
	public Transform playerStart;

	public Animation animatedNimus;

	/// <summary>
	/// Needs at least four entries, used in order. 0 shows the player running in, 1 follows
	/// camPath, 2 shows the fall and the crawl, 3 shows the punt. Whether camera 3 is enabled also
	/// decides between Nimus panting and flailing in the Running state.
	/// </summary>
	public Camera[] cameras;

	/// <summary>
	/// Read every frame by Update and LateUpdate. A null value or any value not in Update's switch
	/// plays no animation.
	/// </summary>
	private string state;

	/// <summary>
	/// Index 0 is the swipe-down prompt and index 1 the swipe-up prompt.
	/// </summary>
	public UISprite[] swipes;
	private Vector3[] savedSwipePos;

	/// <summary>
	/// True only while the matching prompt loop runs. Update acts on a swipe only then, so swipes
	/// at other moments are ignored.
	/// </summary>
	private bool canSwipeDown;
	private bool canSwipeUp;

	private Camera cameraMain;

	/// <summary>
	/// The prompt positions are saved here, before any prompt loop moves them, because each loop
	/// resets to these positions.
	/// </summary>
	void Awake () {
		instance = this;
		cameraMain = Camera.main;

		savedSwipePos = new Vector3[2];
		savedSwipePos [0] = swipes [0].transform.localPosition;
		savedSwipePos [1] = swipes [1].transform.localPosition;

		player = GameObject.FindWithTag ("Player");
	}
	
	void Start () {
		scenery.SetActive (false);
		// Local transform values, so the restore in AnimatePunt assumes Nimus keeps the same
		// parent.
		nimusStartPos = nimus.transform.localPosition;
		nimusStartRot = nimus.transform.localRotation;
	}

	/// <summary>
	/// The boss trigger: on level 6 the player running in starts the cutscene, until Nimus is defeated.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		// Also requires the player tag, and stops firing once nimusDefeated is set at the start of
		// AnimatePunt.
		if (TrackPool.instance.RealLevel == 6 && other.tag == "Player" && !NimusBattleManager.instance.nimusDefeated) {
			StartCoroutine ("InitiateCutscene");
		}
	}

	/// <summary>
	/// Timeline after the fade: the player path takes 5 s. At 3 s the view cuts to camera 1. At 5 s
	/// both characters go idle. At 6 s the line plays. At 8 s the trigger is enabled again and the
	/// prompt loop starts.
	/// </summary>
	public IEnumerator InitiateCutscene () {

		Player_Particles.instance.DisableBossHalo ();

		Player_Controller.instance.running_speed = 30f;
		Player_Controller.instance.running_speed_cap = 60f;
		ScoreManager.instance.canCount = false;
		// While the collider is off, re-entering the trigger during the teleport cannot start a
		// second run of this coroutine.
		triggerCutscene.enabled = false;

		canSwipeDown = false;

		scenery.SetActive (true);
		state = "Running";

		foreach (Camera camera in cameras) {
			camera.enabled = false;
		}

		// The overlay is first set fully transparent, then faded to opaque over 1 s, and the 1 s
		// wait that follows hides the teleport below.
		CameraFade.instance.SetScreenOverlayColor (new Color (0f, 0f, 0f, 0f));
		CameraFade.instance.StartFade (new Color (0f, 0f, 0f, 1f), 1f);
		yield return new WaitForSeconds (1f);

		// AnimatePunt later shows one of these buttons again, chosen by the ProVersion key.
		foreach (GameObject go in UIManager.instance.pauseButtons) {
			if (go.activeSelf) {
				go.SetActive (false);
			}
		}

		player.transform.position = playerStart.position;
		player.transform.rotation = playerStart.rotation;

		Player_Controller.instance.state = null;
		Player_Controller.instance.canTilt = false;

		// The reverse fade, from opaque to clear over 2 s, reveals the first cutscene camera.
		CameraFade.instance.SetScreenOverlayColor (new Color (0f, 0f, 0f, 1f));
		CameraFade.instance.StartFade (new Color (0f, 0f, 0f, 0f), 2f);
		cameraMain.enabled = false;
		cameras [0].enabled = true;
		iTween.MoveTo (player, iTween.Hash ("path", iTweenPath.GetPath ("playerPath1"), "time", 5, "easeType", iTween.EaseType.linear));

		yield return new WaitForSeconds (3f);
		cameras [0].enabled = false;
		cameras [1].enabled = true;
		iTween.MoveTo (cameras [1].gameObject, iTween.Hash ("path", iTweenPath.GetPath ("camPath"), "time", 3, "easeType", iTween.EaseType.linear));

		yield return new WaitForSeconds (2f);
		state = "Idle";

		yield return new WaitForSeconds (1f);
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.nimus_TheEnd);

		yield return new WaitForSeconds (2f);

		triggerCutscene.enabled = true;

		StartCoroutine ("FinishingBlow");
	}


	/// <summary>
	/// Each pass fades the prompt's alpha from 0 to white over 2 s and moves it down 1 world unit
	/// per second. It then resets and restarts itself while canSwipeDown holds. Update ends the
	/// loop by clearing the flag and stopping it by name.
	/// </summary>
	private IEnumerator FinishingBlow () {
		canSwipeDown = true;

		UIManager.instance.EnableCutsceneUI ();
		swipes [0].gameObject.SetActive (true);
		swipes [1].gameObject.SetActive (false);

		swipes [0].transform.localPosition = savedSwipePos [0];

		float duration = 2f;
		Color startColor = new Color (swipes [0].color.r, swipes [0].color.g, swipes [0].color.b, 0f);
		Color endColor = Color.white;
		// t / duration goes from 0 toward 1. For example, at t = 1 the alpha is about 0.5 and the
		// prompt has moved about one unit.
		for (float t = 0f; t < duration; t += Time.deltaTime) {
			swipes [0].color = Color.Lerp (startColor, endColor, t / duration);
			swipes [0].transform.Translate (Vector3.down * Time.deltaTime, Space.World);
			yield return null;
		}
		swipes [0].transform.localPosition = savedSwipePos [0];
		swipes [0].color = startColor;

		if (canSwipeDown) {
			StartCoroutine ("FinishingBlow");
		}
	}

	/// <summary>
	/// CrossFade is called every frame in this loop. Calling it again with the clip already playing
	/// keeps that clip playing.
	/// </summary>
	void Update () {
		if (TrackPool.instance.RealLevel == 6) {
			switch (state) {	
			case "Running": // Play running animation
				if (!cameras [3].enabled) {
					animatedNimus.CrossFade ("NimusPanting");
				} else {
					animatedNimus.CrossFade ("NimusFlail");
				}

				if (GameManager.instance.activePlayer == "Lioness") {
					Player_Controller.instance.lioness.CrossFade ("L_Run");
				} else if (GameManager.instance.activePlayer == "Sting") {
					Player_Controller.instance.sting.CrossFade ("Run");
				}
				break;

			case "Walking":
				animatedNimus.CrossFade ("NimusLimp");
				
				if (GameManager.instance.activePlayer == "Lioness") {
					Player_Controller.instance.lioness.CrossFade ("L_Walk");
				} else if (GameManager.instance.activePlayer == "Sting") {
					Player_Controller.instance.sting.CrossFade ("Walk");
				}
				
				break;
			case "Idle":
				animatedNimus.CrossFade ("NimusPanting");

				if (GameManager.instance.activePlayer == "Lioness") {
					Player_Controller.instance.lioness.CrossFade ("L_BattleIdle");
				} else if (GameManager.instance.activePlayer == "Sting") {
					Player_Controller.instance.sting.CrossFade ("Idle");
				}
				break;

			case "Attack":

				if (GameManager.instance.activePlayer == "Lioness") {
					Player_Controller.instance.lioness.CrossFade ("L_Attack2");
				} else if (GameManager.instance.activePlayer == "Sting") {
					Player_Controller.instance.sting.CrossFade ("360Attack");
				}
				break;

			case "NimusHit":
				// Played at a quarter of its normal speed, so the stagger lasts through the 2 s
				// fall.
				animatedNimus ["NimusStaggerBack"].speed = 0.25f;
				animatedNimus.CrossFade ("NimusStaggerBack");

				if (GameManager.instance.activePlayer == "Lioness") {
					Player_Controller.instance.lioness.CrossFade ("L_BattleIdle");
				} else if (GameManager.instance.activePlayer == "Sting") {
					Player_Controller.instance.sting.CrossFade ("Idle");
				}
				break;
			}

			// The swipe flag is cleared after it is used, so one swipe cannot also trigger the
			// next step.
			if (canSwipeDown && Player_Controller.instance.swiped_down) {
				StopCoroutine ("FinishingBlow");
				swipes [0].gameObject.SetActive (false);
				UIManager.instance.DisableCutsceneUI ();
				StartCoroutine ("Hit");
				Player_Controller.instance.swiped_down = false;
				canSwipeDown = false;
			}

			if (canSwipeUp && Player_Controller.instance.swiped_up) {
				StopCoroutine ("Punt");
				swipes [1].gameObject.SetActive (false);
				UIManager.instance.DisableCutsceneUI ();
				StartCoroutine ("AnimatePunt");
				Player_Controller.instance.swiped_up = false;
				canSwipeUp = false;
			}
		}
	}

	/// <summary>
	/// Waits half the attack clip, so Nimus reacts in the middle of the swing. For example, a 1.2 s
	/// clip gives 0.6 s. If the active player is neither character, there is no wait.
	/// </summary>
	private IEnumerator Hit () {
		state = "Attack";
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);
		if (GameManager.instance.activePlayer == "Lioness") {
			yield return new WaitForSeconds (Player_Controller.instance.lioness ["L_Attack2"].length / 2);
		} else if (GameManager.instance.activePlayer == "Sting") {
			yield return new WaitForSeconds (Player_Controller.instance.sting ["360Attack"].length / 2);
		}
		state = "NimusHit";
		cameras [1].enabled = false;
		cameras [2].enabled = true;

		iTween.MoveTo (nimus, iTween.Hash ("path", iTweenPath.GetPath ("nimusFallPath"), "time", 2, "easeType", iTween.EaseType.linear));
		iTween.MoveTo (cameras [2].gameObject, iTween.Hash ("path", iTweenPath.GetPath ("cam3Path"), "time", 2, "easeType", iTween.EaseType.linear));

		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyHit);
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.nimusNo);
		yield return new WaitForSeconds (2f);

		// Starts only after the 2 s fall path has finished.
		StartCoroutine ("Crawl");

	}

	/// <summary>
	/// The three 10 s paths run together. The waits add up to 3 + 7 = 10 s, so Idle and the
	/// swipe-up prompt begin as the paths end.
	/// </summary>
	private IEnumerator Crawl () {
		state = "Walking";
		iTween.MoveTo (nimus, iTween.Hash ("path", iTweenPath.GetPath ("nimusCrawl"), "time", 10, "easeType", iTween.EaseType.linear, "orientToPath", true, "lookTime", 0.2f));
		iTween.MoveTo (player, iTween.Hash ("path", iTweenPath.GetPath ("playerPath2"), "time", 10, "easeType", iTween.EaseType.linear, "orientToPath", true, "lookTime", 0.2f));
		iTween.MoveTo (cameras [2].gameObject, iTween.Hash ("path", iTweenPath.GetPath ("cam3Path2"), "time", 10, "easeType", iTween.EaseType.linear));

		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.nimus_BreatheHeavy);

		yield return new WaitForSeconds (3f);

		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.nimus_ShadowsComing);

		yield return new WaitForSeconds (7f);

		state = "Idle";

		StartCoroutine ("Punt");
	}

	/// <summary>
	/// Mirrors FinishingBlow but rises, and loops while canSwipeUp holds.
	/// </summary>
	private IEnumerator Punt () {
		canSwipeUp = true;

		UIManager.instance.EnableCutsceneUI ();
		swipes [0].gameObject.SetActive (false);
		swipes [1].gameObject.SetActive (true);

		swipes [1].transform.localPosition = savedSwipePos [1];

		float duration = 2f;
		Color startColor = new Color (swipes [1].color.r, swipes [1].color.g, swipes [1].color.b, 0f);
		Color endColor = Color.white;
		for (float t = 0f; t < duration; t += Time.deltaTime) {
			swipes [1].color = Color.Lerp (startColor, endColor, t / duration);
			swipes [1].transform.Translate (Vector3.up * Time.deltaTime, Space.World);
			yield return null;
		}
		swipes [1].transform.localPosition = savedSwipePos [1];
		swipes [1].color = startColor;

		if (canSwipeUp) {
			StartCoroutine ("Punt");
		}
	}

	/// <summary>
	/// Sets the achievement keys once. NimusKing requires that no revive was used. nimusDefeated is
	/// set before the first yield, so the trigger cannot restart the cutscene.
	/// </summary>
	private IEnumerator AnimatePunt () {
		if (!PlayerPrefs.HasKey ("KillNimus")) {
			PlayerPrefs.SetString ("KillNimus", "KillNimus");
		}

		if (ChallengesManager.instance.reviveCount == 0 && !PlayerPrefs.HasKey ("NimusKing")) {
			PlayerPrefs.SetString ("NimusKing", "NimusKing");
		}

		NimusBattleManager.instance.nimusDefeated = true;

		UIManager.instance.StartCoroutine ("LowerLevelUp");

		state = "Attack";
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);
		if (GameManager.instance.activePlayer == "Lioness") {
			yield return new WaitForSeconds (Player_Controller.instance.lioness ["L_Attack2"].length / 2);
		} else if (GameManager.instance.activePlayer == "Sting") {
			yield return new WaitForSeconds (Player_Controller.instance.sting ["360Attack"].length / 2);
		}
		// Cuts to camera 3 after the half-swing wait, so the punt path starts at the moment of the
		// hit.
		cameras [2].enabled = false;
		cameras [3].enabled = true;
		iTween.MoveTo (nimus, iTween.Hash ("path", iTweenPath.GetPath ("nimusPunt"), "time", 2, "easeType", iTween.EaseType.linear, "orientToPath", true, "lookTime", 0.2f));
		iTween.MoveTo (player, iTween.Hash ("path", iTweenPath.GetPath ("playerPath3"), "time", 3, "easeType", iTween.EaseType.linear, "orientToPath", true, "lookTime", 0.2f));
		state = "Running";
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.nimus_Punt);
		yield return new WaitForSeconds (2f);
		CameraFade.instance.SetScreenOverlayColor (new Color (0f, 0f, 0f, 0f));
		CameraFade.instance.StartFade (new Color (0f, 0f, 0f, 1f), 2f);
		yield return new WaitForSeconds (2f);

		if (PlayerPrefs.HasKey ("ProVersion")) {
			UIManager.instance.pauseButtons [0].SetActive (true);
		} else {
			UIManager.instance.pauseButtons [1].SetActive (true); 
		}

		// All tweens are stopped before positions are reset. Otherwise a running path would keep
		// moving Nimus or the player away from the reset spot.
		iTween.Stop();
		nimus.transform.localPosition = nimusStartPos;
		nimus.transform.localRotation = nimusStartRot;
		// The player is placed 2 units above the current track piece's start node and faces its
		// end node. node is reset to 1 so running starts from that piece.
		player.transform.position = Player_Controller.instance.current_piece.StartNode.transform.position + new Vector3 (0, 2f, 0);
		player.transform.LookAt (Player_Controller.instance.current_piece.EndNode.transform);
		Player_Controller.instance.GetComponent<CharacterController> ().enabled = true;
		Player_Controller.instance.node = 1;
		Player_Controller.instance.running_speed = 40f;
		Player_Controller.instance.state = "Running";

		CameraFade.instance.SetScreenOverlayColor (new Color (0f, 0f, 0f, 1f));
		CameraFade.instance.StartFade (new Color (0f, 0f, 0f, 0f), 2f);
		cameras [3].enabled = false;
		// The main camera comes back under the 2 s fade-in, and scoring resumes after it was
		// paused in InitiateCutscene.
		cameraMain.enabled = true;
		scenery.SetActive (false);
		ScoreManager.instance.canCount = true;
	}

	/// <summary>
	/// Runs after the tweens move objects, so the cameras aim at this frame's positions. Camera 1
	/// aims 2 units above the player and 0.25 back on z. Camera 2 follows the player while Walking
	/// and Nimus otherwise.
	/// </summary>
	void LateUpdate () {
		if (TrackPool.instance.RealLevel == 6) {
			if (cameras [1].gameObject.activeSelf && cameras [1].enabled) {
				cameras [1].transform.LookAt (player.transform.position + new Vector3 (0f, 2f, -0.25f));
			}

			if (cameras [2].gameObject.activeSelf && cameras [2].enabled) {
				if (state != "Walking") {
					cameras [2].transform.LookAt (nimus.transform);
				} else {
					cameras [2].transform.LookAt (Player_Controller.instance.transform);
				}
			}
		}
	}

}
