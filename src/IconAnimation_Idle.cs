using UnityEngine;
using System.Collections;

/// <summary>
/// On a character icon: the taunt and voice played when its hero is selected.
/// </summary>
public class IconAnimation_Idle : MonoBehaviour {
	/// <summary>
	/// This hero's voice, one of AudioSound's clips.
	/// </summary>
	public AudioClip voice;

	public IEnumerator Taunt () {
		Animation icon = GetComponent<Animation>();
		icon.Play("Taunt");
		yield return new WaitForSeconds(icon["Taunt"].length);
		icon.Play("Idle");
	}

	public IEnumerator PlayerAudio () {
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(voice);
		yield break;
	}
}
