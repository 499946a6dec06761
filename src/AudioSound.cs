/*
 * Awake sets the static instance that scripts such as PlayerSelect and IconAnimation_Idle use to
 * play these clips on this object's AudioSource.
 */
using UnityEngine;

/// <summary>
/// The sound effects, played through this object's AudioSource with PlayOneShot.
/// </summary>
public class AudioSound : MonoBehaviour {
	public static AudioSound instance;

	public AudioClip bombExplode;
	public AudioClip coinsBattle;
	public AudioClip coinsMenu;
	public AudioClip dragonFire;
	public AudioClip enemyBlock;
	public AudioClip enemyHit;
	public AudioClip equipSound;
	public AudioClip favorGods;
	public AudioClip gemPowerup;
	public AudioClip weaponSwoosh;
	public AudioClip nimusNo;
	public AudioClip nimus_TheEnd;
	public AudioClip nimus_BreatheHeavy;
	public AudioClip nimus_ShadowsComing;
	public AudioClip nimus_Punt;
	// The heroes' voices.
	public AudioClip stingVoice;
	public AudioClip lionessVoice;

	void Awake () {
		instance = this;
	}

	void Start () {
		// A missing SoundVolume save gives 1, and the volume set here applies to clips played
		// through this source afterwards.
		GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SoundVolume", 1f);
	}
}
