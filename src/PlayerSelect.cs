using UnityEngine;
using System.Collections;

/// <summary>
/// On the new-game hero choice (UIManager.choosePlayer). Child 0 is the Lioness model and child 1
/// the Sting model. After Button_YesCharacter the chosen one runs off and the first run starts.
/// </summary>
public class PlayerSelect : MonoBehaviour {
	/// <summary>
	/// While set, a tap makes the chosen hero attack.
	/// </summary>
	[System.NonSerialized]
	public bool canAttack;

	void Update () {
		if (canAttack && Input.GetMouseButtonDown(0)) {
			if (GameManager.instance.activePlayer == "Sting") {
				transform.GetChild(1).GetComponent<Animation>().CrossFade("360Attack");
			}
			else if (GameManager.instance.activePlayer == "Lioness") {
				transform.GetChild(0).GetComponent<Animation>().CrossFade("L_Attack2");
			}
		}
	}

	public IEnumerator PlayerAudio () {
		if (GameManager.instance.activePlayer == "Sting") {
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.stingVoice);
		}
		else if (GameManager.instance.activePlayer == "Lioness") {
			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.lionessVoice);
		}
		yield break;
	}

	/// <summary>
	/// The chosen model runs forward at speed for 5 s of scaled time, then this screen closes and
	/// the run starts with that hero.
	/// </summary>
	public IEnumerator Move2 (float speed) {
		Transform model;
		if (GameManager.instance.activePlayer == "Sting") {
			model = transform.GetChild(1);
		}
		else {
			model = transform.GetChild(0);
		}
		for (float t = 0f; t < 5f; t += Time.deltaTime) {
			model.position += model.forward * speed * Time.deltaTime;
			yield return null;
		}
		canAttack = false;
		Player_Controller.instance.CacheAnimations();
		GameManager.instance.ResetGame();
		// Last, as hiding this object ends the coroutine.
		gameObject.SetActive(false);
	}
}
