using UnityEngine;

/// <summary>
/// The run's score: one point per unit of distance the player runs while canCount is set.
/// </summary>
public class ScoreManager : MonoBehaviour {
	public static ScoreManager instance;

	[System.NonSerialized]
	public bool canCount;
	[System.NonSerialized]
	public int score;

	private Vector3 lastPosition;
	// The part of a unit run but not yet scored.
	private float fraction;

	void Awake () {
		instance = this;
	}

	void Start () {
		lastPosition = Player_Controller.instance.transform.position;
	}

	void Update () {
		Vector3 position = Player_Controller.instance.transform.position;
		float step = Vector3.Distance(position, lastPosition);
		lastPosition = position;

		// A step longer than twice what the top speed runs in this frame is the player being
		// placed (a new run, the end of the boss cutscene), not running, so it is not scored.
		if (canCount && step <= 2f * Player_Controller.instance.running_speed_cap * Time.deltaTime) {
			fraction += step;
			score += (int)fraction;
			fraction -= (int)fraction;
		}
	}
}
