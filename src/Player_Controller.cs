using UnityEngine;

/// <summary>
/// The runner on the "Player" object. It reads swipes and, while state is "Running", moves the
/// player forward through its CharacterController.
/// </summary>
public class Player_Controller : MonoBehaviour {
	public static Player_Controller instance;

	public bool invincible;
	public float running_speed = 40f;
	/// <summary>
	/// The player never runs faster than this, whatever running_speed is.
	/// </summary>
	public float running_speed_cap = 60f;
	/// <summary>
	/// "Running" moves the player; null stops it (death, cutscenes, the menus).
	/// </summary>
	[System.NonSerialized]
	public string state;
	public bool canTilt;
	[System.NonSerialized]
	public int node;

	// The heroes' models, children of the player.
	public Animation sting;
	public Animation lioness;

	public TrackPiece current_piece;

	/// <summary>
	/// Set by a swipe for the frame it is made in, so it answers only the prompt showing then.
	/// </summary>
	[System.NonSerialized]
	public bool swiped_up;
	[System.NonSerialized]
	public bool swiped_down;

	private CharacterController controller;
	private Vector3 pressPosition;

	void Awake () {
		instance = this;
		controller = GetComponent<CharacterController>();
	}

	void Start () {
		CacheAnimations();
	}

	void Update () {
		// A press and release more than 50 px apart, more up or down than sideways, is a swipe.
		// Screen y grows upward, so a positive y is a swipe up. A swipe of an earlier frame is
		// forgotten.
		swiped_up = false;
		swiped_down = false;
		if (Input.GetMouseButtonDown(0)) {
			pressPosition = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp(0)) {
			Vector3 swipe = Input.mousePosition - pressPosition;
			if (swipe.magnitude > 50f && Mathf.Abs(swipe.y) > Mathf.Abs(swipe.x)) {
				if (swipe.y > 0f) {
					swiped_up = true;
				}
				else {
					swiped_down = true;
				}
			}
		}

		if (state == "Running") {
			controller.Move(transform.forward * Mathf.Min(running_speed, running_speed_cap) * Time.deltaTime);
		}
	}

	/// <summary>
	/// Shows the active hero's model and hides the other one.
	/// </summary>
	public void CacheAnimations () {
		sting.gameObject.SetActive(GameManager.instance.activePlayer == "Sting");
		lioness.gameObject.SetActive(GameManager.instance.activePlayer == "Lioness");
	}
}
