/*
 * PlayCutscene slows time to 0.2, plays BombThrow on nimus, moves the camera along the Camera path
 * over 8 s and starts FadeLight, all through the static instance set in Awake. LateUpdate keeps
 * the camera aimed at focalPoint.
 */
using UnityEngine;
using System.Collections;

public class Cutscene3 : MonoBehaviour {
	public static Cutscene3 instance;
    public Transform focalPoint;
	public Light pointLight;
	public GameObject nimus;

	void Awake()
	{
		instance = this;
	}

    public static void PlayCutscene()
	{
		Time.timeScale = 0.2f;

		instance.nimus.GetComponent<Animation>().Play("BombThrow");

        iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("Camera"), "time", 8, "easeType", "linear"));
        instance.StartCoroutine("FadeLight");
	}

	void LateUpdate()
	{
		Camera.main.transform.LookAt(focalPoint);
	}

	public IEnumerator FadeLight()
	{
        float t = 0.0f;

		while (t < 8)
        {
			// The lerp factor is t * 4 * timeScale, so at timeScale 0.2 the light reaches
			// intensity 4 when t is 1.25 and stays there while the loop runs on to t = 8.
			pointLight.intensity = Mathf.Lerp(0.5f, 4, t * 4 * Time.timeScale);
            t += Time.deltaTime;
            yield return null;
        }
	}
}
