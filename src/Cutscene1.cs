/*
 * PlayCutscene moves the main camera along the Camera path over 8 s and the player along
 * PlayerPath over 10 s, while LateUpdate keeps the camera aimed at focalPoint every frame.
 */
using UnityEngine;

public class Cutscene1 : MonoBehaviour {
	public static Cutscene1 instance;
    public Transform focalPoint;
    public GameObject player;

	void Awake()
	{
		instance = this;
	}

	public void PlayCutscene()
	{
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("Camera"), "time", 8, "easeType", "linear"));
        iTween.MoveTo(player, iTween.Hash("path", iTweenPath.GetPath("PlayerPath"), "time", 10, "easeType", "linear"));
	}

	void LateUpdate()
	{
		Camera.main.transform.LookAt(focalPoint);
	}
}
