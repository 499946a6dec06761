/*
 * Slows the game to a quarter speed and flies the main camera along the Camera path over 8 s.
 */
using UnityEngine;

public class Cutscene2 : MonoBehaviour {

    public static void PlayCutscene()
	{
        Time.timeScale = 0.25f;
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("Camera"), "time", 8, "easeType", "linear"));
	}
}
