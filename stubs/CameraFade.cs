// Replacement for CameraFade: only the members this game calls.
using UnityEngine;

public class CameraFade : MonoBehaviour {
	static CameraFade current;

	// The colour laid over the screen now.
	public Color overlay = Color.clear;

	Color from, to;
	float duration, elapsed;
	bool fading;

	// The scene's one, made on a new GameObject "CameraFade" when there is none.
	public static CameraFade instance {
		get {
			if (current == null) current = FindObjectOfType<CameraFade>();
			if (current == null) current = new GameObject("CameraFade").AddComponent<CameraFade>();
			return current;
		}
	}

	public void SetScreenOverlayColor (Color color) {
		overlay = color;
		fading = false;
	}

	// The overlay moves from its colour now to this one over the seconds (scaled time).
	public void StartFade (Color color, float seconds) {
		if (seconds <= 0) {
			SetScreenOverlayColor(color);
			return;
		}
		from = overlay;
		to = color;
		duration = seconds;
		elapsed = 0;
		fading = true;
	}

	void Update () {
		if (!fading) return;
		elapsed += Time.deltaTime;
		overlay = Color.Lerp(from, to, elapsed / duration);
		if (elapsed + 1e-4f >= duration) {
			overlay = to;
			fading = false;
		}
	}
}
