/*
 * PlayCutscene moves the main camera along the Camera path over 10 s and the clockGnome along the
 * Gnome path over 7 s, facing along its path. It reaches the gnome through the static instance set
 * in Awake. LateUpdate keeps the camera aimed at focalPoint every frame.
 */
using UnityEngine;

public class Cutscene7 : MonoBehaviour {
    public static Cutscene7 instance;
    public Transform focalPoint;
    public GameObject clockGnome;

    void Awake()
    {
        instance = this;
    }
     
    public static void PlayCutscene()
	{
        iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("Camera"), "time", 10, "easeType", "linear"));
		iTween.MoveTo(instance.clockGnome, iTween.Hash("path", iTweenPath.GetPath("Gnome"), "time", 7, "orienttopath", true, "lookTime", 2.0, "easeType", "linear"));
    }

    void LateUpdate()
    {
        Camera.main.transform.LookAt(focalPoint);
    }
}
