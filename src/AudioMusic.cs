using UnityEngine;
using System.Collections;

/// <summary>
/// The music, on this object's AudioSource.
/// </summary>
public class AudioMusic : MonoBehaviour {
	public static AudioMusic instance;

	void Awake () {
		instance = this;
	}

	void Start () {
		PlayMusic();
	}

	/// <summary>
	/// Plays the music at the saved volume; a new run calls it, as a game over stops the music.
	/// </summary>
	public void PlayMusic () {
		AudioSource music = GetComponent<AudioSource>();
		music.volume = PlayerPrefs.GetFloat("MusicVolume", 1f);
		music.Play();
	}

	/// <summary>
	/// Brings the volume down to 0 over 1 s of scaled time, then stops the music.
	/// </summary>
	public IEnumerator FadeMusic () {
		AudioSource music = GetComponent<AudioSource>();
		float startVolume = music.volume;
		for (float t = 0f; t < 1f; t += Time.deltaTime) {
			music.volume = Mathf.Lerp(startVolume, 0f, t);
			yield return null;
		}
		music.volume = 0f;
		music.Stop();
	}
}
