/*
 * Drives a dragon that swoops at the player. When a player who is not invincible enters its
 * trigger, Update steers the rigidbody through pathPoint at speed 75, moving to the next point
 * within 1 unit, and starts Fire once on reaching point 2. Fire plays the breath effect and sound
 * and, unless the object is named DragonIntro, turns on one of three fire obstacles at random
 * after 0.75 s. Update cross-fades between BreatheFire and Fly by whether the breath particles
 * play. OnEnable resets the dive, and OnDisable returns the dragon to spawnPoint with a kinematic
 * body.
 */
using UnityEngine;
using System.Collections;

public class DragonController : MonoBehaviour {

	private Transform _transform;
    public ParticleSystem fireBreathParticle;

    private Animation dragon;
	private float speed = 75;

	private Vector3 savedPosition;
	public Transform[] pathPoint;
	private int currentPathPoint;
	private bool canDive = false;

	Vector3 target;
	Vector3 velocity;

	public Transform spawnPoint;
    public GameObject[] fireObstacle;

	private bool canShoot = true;

	void Awake()
	{
		_transform = transform;
	}

	void Start()
	{
		savedPosition = _transform.position;
        dragon = transform.GetChild(0).GetComponent<Animation>();
        fireBreathParticle.Stop();
	}

	void OnEnable()
	{
		if (gameObject.name != "DragonIntro")
		{
			// Slot 0 is the dragon's own transform, so the first target is where it stands when
			// triggered; that point counts as reached at once, and the dive heads for point 1.
			pathPoint[0] = _transform;

			canDive = false;
			canShoot = true;
			currentPathPoint = 0;

			// One second after enabling, fire obstacles left on from an earlier dive are switched
			// off.
			StartCoroutine(InitiateFire());			
		}
	}

    IEnumerator InitiateFire()
    {
		yield return new WaitForSeconds(1.0f);

        foreach (GameObject obj in fireObstacle)
        {
			if (obj != null)
				obj.SetActive(false);
        }
    }

	void OnDisable()  
	{
		if (gameObject.name != "DragonIntro")
		{
			GetComponent<Collider>().enabled = true;
		}

		if (spawnPoint != null)
		{
			_transform.rotation = spawnPoint.rotation;
			_transform.localPosition = spawnPoint.localPosition;
		}

		if (GetComponent<Rigidbody>() != null)
			GetComponent<Rigidbody>().isKinematic = true;
	}

	void OnTriggerEnter(Collider collider)
	{
		if (!Player_Controller.instance.invincible)
		{
			if (collider.tag == "Player")
			{
				currentPathPoint = 0;
				target = pathPoint[currentPathPoint].position;

				GetComponent<Rigidbody>().isKinematic = false;
				canDive = true;

				// Disabling the collider keeps the trigger from restarting the dive; OnDisable
				// turns it back on.
				GetComponent<Collider>().enabled = false;
			}
		}
	}

	public void DragonIntro()
	{
		iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("DragonIntro"), "time", 7, "easeType", "linear", "orientToPath", true, "lookTime", 0.2f));
	}

	public IEnumerator Fire()
	{
        fireBreathParticle.Play();

        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.dragonFire);

        yield return new WaitForSeconds(0.75f);

		if (gameObject.name != "DragonIntro")
		{
			// The integer Random.Range excludes its upper bound, so the result is 0, 1 or 2.
			switch (Random.Range(0, 3))
			{
				case 0:
					fireObstacle[0].SetActive(true);
					break;

				case 1:
					fireObstacle[1].SetActive(true);
					break;

				case 2:
					fireObstacle[2].SetActive(true);
					break;

				default:
					break;
			}
		}

        yield return new WaitForSeconds(2.25f);

		fireBreathParticle.Stop();
	}

	void Update()
	{
        if (fireBreathParticle.isPlaying)
        {
            dragon.CrossFade("BreatheFire");
            dragon["BreatheFire"].speed = 0.5f;
        }
        else
        {
            dragon.CrossFade("Fly");
        }

		if (canDive)
		{
			if (currentPathPoint < pathPoint.Length)
			{
				Vector3 delta = target - _transform.position;

				velocity = GetComponent<Rigidbody>().velocity;

				// Within 1 unit (squared distance under 1) the dragon moves on to the next point.
				// Past the last point, velocity keeps its final value, so the dragon flies on in a
				// straight line.
				if (delta.sqrMagnitude < 1f)
				{
					currentPathPoint++;
					if (currentPathPoint < pathPoint.Length)
					{
						target = pathPoint[currentPathPoint].position;
					}
				}

				if (currentPathPoint < pathPoint.Length)
				{
					_transform.LookAt(pathPoint[currentPathPoint]);
				}

				velocity = delta.normalized * speed;
			}

			if (!GetComponent<Rigidbody>().isKinematic)
			{
				GetComponent<Rigidbody>().velocity = velocity;
			}
		}

		// currentPathPoint stays at 2 for several frames, so canShoot limits Fire to once per
		// dive.
		if (currentPathPoint == 2 && canShoot)
		{
			StartCoroutine("Fire");

			canShoot = false;
		}
	}

	public void ResetPosition()
	{
		_transform.position = savedPosition;

		this.gameObject.SetActive(false);
	}
}
