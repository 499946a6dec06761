/*
 * Plays the NimusStaggerBack clip on this object's Animation at a quarter of its speed from Start
 * on.
 */
using UnityEngine;

public class StaggerSpeed : MonoBehaviour {

    void Start()
    {
		GetComponent<Animation>()["NimusStaggerBack"].speed = 0.25f;
    }
}
