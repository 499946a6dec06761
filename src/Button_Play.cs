/*
 * Starts play from the main screen: any button not named Button_NewGame resets the game, fades the
 * logo, shows gameUI and hides mainButtons, while Button_NewGame opens character selection
 * instead.
 */
using UnityEngine;

public class Button_Play : MonoBehaviour
{
    public GameObject gameUI;
    public GameObject[] mainButtons;

    void OnClick() 
    {
        if (this.gameObject.name != "Button_NewGame")
        {
            GameManager.instance.ResetGame();
            GameManager.instance.StartCoroutine("FadeLogo");
            gameUI.SetActive(true);

            foreach (GameObject c in mainButtons)
                c.SetActive(false);
        }
        else
        {
            UIManager.instance.StartCoroutine("ChooseCharacter");
            UIManager.instance.DisableMainUI();
        }
    }
}
