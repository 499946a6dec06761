using UnityEngine;

/// <summary>
/// On a scrolling menu page: the camera that views it, moved by the buttons that open the page.
/// </summary>
public class GUI_Position : MonoBehaviour {
	public Transform viewCam;
}
