/*
 * A bomb that is thrown by enabling it. OnEnable detaches it from its holder and turns on physics,
 * fire and rendering, and a collision with anything other than the holder runs the explosion as a
 * coroutine. The explosion grows bombTrigger from zero to a scale of 20 over about one second and
 * holds it for 0.2 s. It then reparents the bomb at its saved local spawn position, shrinks the
 * trigger and deactivates the object. SafetyDisable does the same return without exploding. Awake
 * caches the holder and spawn position, so the bomb must still be parented when it runs.
 */
using UnityEngine;
using System.Collections;

public class BombExplode : MonoBehaviour {

    public Transform bombTrigger;
    public GameObject fireParticle;

    private Vector3 spawnPos;
    private Transform parent;

    void Awake()
    {
        parent = transform.parent;
        spawnPos = transform.localPosition;
		// Collisions with the holder's collider are ignored so the bomb does not hit it on
		// release; OnCollisionEnter also skips the holder.
		Physics.IgnoreCollision(GetComponent<Collider>(), parent.GetComponent<Collider>(), true);
    }

    void OnEnable()
    {
        transform.parent = null;

        GetComponent<Rigidbody>().isKinematic = false;
        GetComponent<Collider>().enabled = true;
        GetComponent<Rigidbody>().useGravity = true;
        fireParticle.SetActive(true);
        GetComponent<Renderer>().enabled = true;

        bombTrigger.localScale = Vector3.zero;
        // Disables the bomb after 2 s in case it never hits anything; an explosion stops it.
        StartCoroutine("SafetyDisable", 2.0f);
    }

    IEnumerator OnCollisionEnter(Collision collision)
    {
		// Unity runs an IEnumerator OnCollisionEnter as a coroutine, so the explosion spans
		// several frames. Disabling the collider first keeps a second hit from starting another
		// explosion.
		if (collision.transform != parent)
        {
            GetComponent<Collider>().enabled = false;
            StopCoroutine("SafetyDisable");

			AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.bombExplode);

            GetComponent<Rigidbody>().isKinematic = true;
            fireParticle.SetActive(false);
            GetComponent<Renderer>().enabled = false;

            Vector3 endScale = new Vector3(20, 20, 20);

            // t advances by frame time, so the trigger reaches scale 20 in about one second; at t
            // = 0.5 it is 10 on each axis. The loop exits before t reaches 1, so the assignment
            // after it sets the exact end scale.
            for (float t = 0.0f; t < 1; t += Time.deltaTime)
            {
                    bombTrigger.localScale = Vector3.Lerp(Vector3.zero, endScale, t / 1);
                yield return null;
            }

            bombTrigger.localScale = endScale;

            yield return new WaitForSeconds(0.2f);

            transform.parent = parent;
            transform.localPosition = spawnPos;

            // Resets the trigger and gravity before deactivating, so the bomb waits at the holder
            // in its unthrown state.
            bombTrigger.localScale = Vector3.zero;
            GetComponent<Rigidbody>().useGravity = false;

            gameObject.SetActive(false);
        }
    }

    IEnumerator SafetyDisable(float time)
    {
        yield return new WaitForSeconds(time);

        // The activeSelf check skips the return when the bomb is already inactive.
        if (gameObject.activeSelf)
        {
            // Back to the holder with gravity off, as after an explosion.
            transform.parent = parent;
            transform.localPosition = spawnPos;
            GetComponent<Rigidbody>().useGravity = false;
            gameObject.SetActive(false);
        }
    }
}
