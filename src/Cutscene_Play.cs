/*
 * Handles the cutscene menu buttons, choosing the action by the clicked object's name. Play hides
 * the buttons, waits one second and starts the cutscene matching the scene's build index, while
 * Wait brings the buttons back after 15 s. Restart, NextScene and PreviousScene reset timeScale to
 * 1 and load the current, next or previous build index.
 */
using UnityEngine;
using System.Collections;

public class Cutscene_Play : MonoBehaviour {

    public GameObject[] buttons;

    void OnClick()
    {
        if (gameObject.name == "Play")
        {
            // Both coroutines start together, so the 15 s wait runs alongside the one-second delay
            // and the cutscene.
            StartCoroutine("Wait");
            StartCoroutine("Play");
        }
        else if (gameObject.name == "Restart")
        {
            Time.timeScale = 1;
            UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        }
        else if (gameObject.name == "NextScene")
        {
            Time.timeScale = 1;
            UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex + 1);
        }
        else if (gameObject.name == "PreviousScene")
        {
            Time.timeScale = 1;
            UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex - 1);
        }
    }

    IEnumerator Play()
    {
        foreach (GameObject button in buttons)
        {
            if (button != null)
            {
                button.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
                button.transform.GetChild(1).GetComponent<UILabel>().text = null;
            }
        }

        yield return new WaitForSeconds(1);

        // Build indices 0 to 6 map to Cutscene1 through Cutscene7. Any other index plays nothing,
        // though the buttons still come back after the wait.
        switch (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex)
        {
            case 0:
                Cutscene1.instance.PlayCutscene();
                break;

            case 1:
                Cutscene2.PlayCutscene();
                break;

            case 2:
                Cutscene3.PlayCutscene();
                break;

            case 3:
                Cutscene4.instance.PlayCutscene();
                break;

            case 4:
                Cutscene5.PlayCutscene();
                break;

            case 5:
                Cutscene6.PlayCutscene();
                break;

            case 6:
                Cutscene7.PlayCutscene();
                break;

            default:
                break;
        }
    }

    IEnumerator Wait()
    {
        // Counts real time, so the wait lasts 15 s even after a cutscene has lowered timeScale.
        float start = Time.realtimeSinceStartup;

        while (Time.realtimeSinceStartup < start + 15.0f)
        {
            yield return null;
        }

        ActivateButtons();
    }

    void ActivateButtons()
    {
        // Restores normal speed after cutscenes that slowed timeScale.
        Time.timeScale = 1;

        foreach (GameObject button in buttons)
        {
            if (button != null)
                button.transform.GetChild(0).GetComponent<UISprite>().enabled = true;
        }

        // Labels are assigned by fixed array position, so buttons needs at least four entries,
        // each with a label as child 1.
        buttons[0].transform.GetChild(1).GetComponent<UILabel>().text = "Play";
        buttons[1].transform.GetChild(1).GetComponent<UILabel>().text = "Next";
        buttons[2].transform.GetChild(1).GetComponent<UILabel>().text = "Previous";
        buttons[3].transform.GetChild(1).GetComponent<UILabel>().text = "Restart";
    }
}
