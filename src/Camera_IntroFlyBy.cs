/*
 * Runs the title fly-by. Start hides the main UI except mainUIAssets[2] and [4], whose texture and
 * sprite stay hidden. It then starts Intro, which moves the camera along the CameraIntro path for
 * 10 s while the dragon flies its intro path and breathes fire. After 10 s in total, Intro resets
 * the dragon and shows either the menus or UIPanels[18], chosen by the Day7 key and the daily
 * reward's canReward. A click while canEndIntro is true jumps straight to the same end state, and
 * both routes clear that flag so the end runs once. LateUpdate keeps the camera turned toward the
 * player when one exists.
 */
using UnityEngine;
using System.Collections;

public class Camera_IntroFlyBy : MonoBehaviour {

	public DragonController dragon;
	private bool canEndIntro = true;

	void Start()
	{
		// Adds a trigger box to the camera; both ways of ending the intro destroy it.
		gameObject.AddComponent<BoxCollider>();
		gameObject.GetComponent<Collider>().isTrigger = true;
        UIManager.instance.UIPanels[18].SetActive(false);

        foreach (GameObject obj in UIManager.instance.mainUIAssets)
		{
            if (obj != UIManager.instance.mainUIAssets[2] && obj != UIManager.instance.mainUIAssets[4])
			    obj.SetActive(false);
		}

        UIManager.instance.mainUIAssets[2].GetComponent<UITexture>().enabled = false;
        UIManager.instance.mainUIAssets[4].GetComponent<UISprite>().enabled = false;
		StartCoroutine("Intro");
	}

	IEnumerator Intro()
	{
		iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("CameraIntro"), "time", 10, "easeType", "linear"));

		dragon.DragonIntro();

		yield return new WaitForSeconds(4);

		// Fire is started on the dragon, so the coroutine belongs to the dragon object rather than
		// this one.
		dragon.StartCoroutine("Fire");

		yield return new WaitForSeconds(1);

        // The logo fade runs on the same condition that opens the menus below; otherwise the logos
        // stay hidden here until the daily reward is collected.
        if (PlayerPrefs.HasKey("Day7") || !GameManager.instance.GetComponent<DailyRewardsManager>().canReward)
        {
            UIManager.instance.mainUIAssets[2].GetComponent<UITexture>().enabled = true;
		    UIManager.instance.mainUIAssets[4].GetComponent<UISprite>().enabled = true;
		    StartCoroutine("FadeIn");
		}

        yield return new WaitForSeconds(5);

		dragon.ResetPosition();
		Destroy(GetComponent<Collider>());

		if (PlayerPrefs.HasKey("Day7") || !GameManager.instance.GetComponent<DailyRewardsManager>().canReward)
		{
            UIManager.instance.mainUIAssets[5].SetActive(true);

			// With a Sting or Lioness key, every asset except index 3 is shown; with neither key,
			// only index 3 is.
			if ((PlayerPrefs.HasKey("Sting") || PlayerPrefs.HasKey("Lioness")))
			{
				foreach (GameObject obj in UIManager.instance.mainUIAssets)
				{
                    if (obj != UIManager.instance.mainUIAssets[3])
						obj.SetActive(true);
				}
			}
			else if (!PlayerPrefs.HasKey("Sting") && !PlayerPrefs.HasKey("Lioness"))
			{
                UIManager.instance.mainUIAssets[3].SetActive(true);
			}
		}
		else
		{
            UIManager.instance.UIPanels[18].SetActive(true);
		}

		// Shortens the camera's far plane to 55 once the fly-by ends.
		Camera.main.farClipPlane = 55;

		canEndIntro = false;
	}

	void LateUpdate()
	{
		if (Player_Controller.instance != null)
			transform.LookAt(Player_Controller.instance.transform);

		if (Input.GetMouseButtonDown(0) && canEndIntro)
		{
			StopCoroutine("Intro");
			iTween.Stop(gameObject);

			// A skip places the camera at a fixed position instead of at the end of the path.
			gameObject.transform.position = new Vector3(0, 7.634f, -60.77f);
			Destroy(GetComponent<Collider>());

			Camera.main.farClipPlane = 55;

			dragon.ResetPosition();

			if (PlayerPrefs.HasKey("Day7") || !GameManager.instance.GetComponent<DailyRewardsManager>().canReward)
			{
				if (!PlayerPrefs.HasKey("Sting") && !PlayerPrefs.HasKey("Lioness"))
				{
                    UIManager.instance.mainUIAssets[3].SetActive(true);
				}
				else if (PlayerPrefs.HasKey("Sting") || PlayerPrefs.HasKey("Lioness"))
				{
					foreach (GameObject obj in UIManager.instance.mainUIAssets)
					{
                        if (obj != UIManager.instance.mainUIAssets[3])
							obj.SetActive(true);
					}
				}

                // Unlike the timed route, a skip sets both logos straight to full white instead of
                // fading them.
                UIManager.instance.mainUIAssets[2].GetComponent<UITexture>().enabled = true;
                UIManager.instance.mainUIAssets[2].GetComponent<UITexture>().color = Color.white;
                UIManager.instance.mainUIAssets[4].GetComponent<UISprite>().enabled = true;
                UIManager.instance.mainUIAssets[4].GetComponent<UISprite>().color = Color.white;

                UIManager.instance.mainUIAssets[5].SetActive(true);
			}
			else
			{
                UIManager.instance.UIPanels[18].SetActive(true);
			}

			canEndIntro = false;
		}
	}

	IEnumerator FadeIn()
	{
		Color logoStartColor = Color.clear;
		Color logoEndColor = Color.white;

		// Fades both logos from clear to white over 5 s of scaled time; at t = 2.5 the alpha is
		// 0.5.
		for (float t = 0.0f; t < 5.0f; t += Time.deltaTime)
		{
			UIManager.instance.mainUIAssets[2].GetComponent<UITexture>().color = Color.Lerp(logoStartColor, logoEndColor, t / 5.0f);
			UIManager.instance.mainUIAssets[4].GetComponent<UISprite>().color = Color.Lerp(logoStartColor, logoEndColor, t / 5.0f);
			yield return null;
		}

		UIManager.instance.mainUIAssets[2].GetComponent<UITexture>().color = logoEndColor;
		UIManager.instance.mainUIAssets[4].GetComponent<UISprite>().color = logoEndColor;
	}
}
