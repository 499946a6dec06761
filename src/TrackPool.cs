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

	/// <summary>
	/// Lays the track afresh for a new run: each piece under the pool is switched off and on, so
	/// what rides on it (the dragon, its fire) resets itself.
	/// </summary>
	public void LayTrack () {
		foreach (TrackPiece piece in GetComponentsInChildren<TrackPiece> ()) {
			piece.gameObject.SetActive (false);
			piece.gameObject.SetActive (true);
		}
	}
}
