/*
 * Offers a paid revive after the player dies: the price in gems rises with Player_Life.deathCount,
 * and a 10-second slider counts down to the game-over screen. OnEnable hides the pause buttons,
 * shows the price and starts DrainSlider. OnClick charges from the same price table and either
 * saves the reduced gem total and starts RevivePlayer, or shows the game-over UI.
 */
using UnityEngine;
using System.Collections;

public class Button_GemRevive : MonoBehaviour
{
    public UISlider gemSlider;
    public UILabel gemLabel;

    void OnEnable() 
    {
        foreach (GameObject f in UIManager.instance.pauseButtons)
        {
            f.SetActive(false);
        }
        StartCoroutine("DrainSlider");

        // Prices must match OnClick: 1→2, 2→3, 3→5, 4→10, 5→15, 6→20, 7 or more→30 gems. At
        // deathCount 0 or below, the label keeps whatever text it had before.
        if (Player_Life.instance.deathCount >= 7)
            gemLabel.text = "x30";
        else
        {
            switch (Player_Life.instance.deathCount)
            {
                case 1: gemLabel.text = "x2";
                    break;
                case 2: gemLabel.text = "x3";
                    break;
                case 3: gemLabel.text = "x5";
                    break;
                case 4: gemLabel.text = "x10";
                    break;
                case 5: gemLabel.text = "x15";
                    break;
                case 6: gemLabel.text = "x20";
                    break;
            }
        }
    }

    IEnumerator DrainSlider()
    {
        gemSlider.sliderValue = 1;

        float t = 0;

        // Drains over 10 s of scaled time, so at 4 s the slider shows 0.6. Nothing in this class
        // stops it after a click; deactivating this GameObject does.
        while (t < 10f)
        {
            gemSlider.sliderValue = Mathf.Lerp(1f, 0f, t / 10f);
            yield return null;
            t += Time.deltaTime;
        }
        gemSlider.sliderValue = 0;
        // Both coroutines are started on other objects, so they keep running after this button is
        // hidden.
        AudioMusic.instance.StartCoroutine("FadeMusic");
        GameManager.instance.StartCoroutine("ShowGameOverUI");
    }

    void OnClick() 
    {
        // With deathCount 4 and 12 gems, the player pays 10 and keeps 2; with 9 gems, Die runs
        // instead. A deathCount of 0 or below does nothing.
        if (Player_Life.instance.deathCount >= 7)
        {
            if (CoinManager.instance.gemCount >= 30)
            {
                CoinManager.instance.gemCount -= 30;
                Revive();
            }
            else Die();
        }
        else
        {
            switch (Player_Life.instance.deathCount)
            {
                case 1:
                    if (CoinManager.instance.gemCount >= 2)
                    {
                        CoinManager.instance.gemCount -= 2;
                        Revive();
                    }
                    else Die();
                    break;

                case 2:
                    if (CoinManager.instance.gemCount >= 3)
                    {
                        CoinManager.instance.gemCount -= 3;
                        Revive();
                    }
                    else Die();
                    break;

                case 3:
                    if (CoinManager.instance.gemCount >= 5)
                    {
                        CoinManager.instance.gemCount -= 5;
                        Revive();
                    }
                    else Die();
                    break;

                case 4:
                    if (CoinManager.instance.gemCount >= 10)
                    {
                        CoinManager.instance.gemCount -= 10;
                        Revive();
                    }
                    else Die();
                    break;

                case 5:
                    if (CoinManager.instance.gemCount >= 15)
                    {
                        CoinManager.instance.gemCount -= 15;
                        Revive();
                    }
                    else Die();
                    break;

                case 6:
                    if (CoinManager.instance.gemCount >= 20)
                    {
                        CoinManager.instance.gemCount -= 20;
                        Revive();
                    }
                    else Die();
                    break;
            }
        }
    }

    void Revive()
    {
        // Only a paid revive writes GemTotal, and it does so before the revive coroutine starts.
        PlayerPrefs.SetInt("GemTotal", CoinManager.instance.gemCount);
        GameManager.instance.StartCoroutine("RevivePlayer");
    }

    void Die()
    {
        UIManager.instance.canGetGem = true;
        UIManager.instance.EnableGameOverUI();
    }
}
