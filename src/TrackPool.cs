using UnityEngine;

public class TrackPool : MonoBehaviour {
	public static TrackPool instance;

	/// <summary>
	/// The level being played, set in the scene. Level 6 is the boss level.
	/// </summary>
	public int RealLevel;

	void Awake () {
		instance = this;
	}
}
