/*
 * Pays out a challenge reward when its collect button is clicked, choosing the amount, the claim
 * key and the reward label from the name of the button's parent object. OnClick works out the new
 * coin or gem total, saves the claim flag and, for coins, the lifetime stat, stores the label in
 * visibleLabel, and then starts CountUpCoin or CountUpGem by name with that total. Unity runs a
 * started coroutine straight away up to its first yield, so the coroutine reads the old total,
 * saves the new one and records the label's scale before OnClick returns. It then shrinks the
 * label, counts the on-screen total up, restores the label and calls
 * ChallengesManager.DisplayUpdates.
 */
using UnityEngine;
using System.Collections;

public class Button_Collect : MonoBehaviour
{
    //**CHALLENGE MANAGER
    //add total gem count to player pref
    private int gem;

    /// <summary>
    /// New coin total worked out by OnClick and passed by value to CountUpCoin, in the same way as
    /// gem.
    /// </summary>
    private int coin;

    //rewards label visibility
    private UILabel visibleLabel;

#region
    /// <summary>
    /// Click handler. Each case builds the new total from the stored one, saves the claim, picks
    /// the label and starts the matching coroutine; the switch has no default branch.
    /// </summary>
    private void OnClick()
    {
        // Switched off first so this button cannot pay the same reward twice; nothing in this
        // class turns it back on, and it stays off even when the parent name matches no case and
        // nothing is paid.
        GetComponent<Collider>().enabled = false;
        // The parent GameObject's name is matched exactly and case-sensitively, so renaming a
        // challenge object in the scene stops its payout.
        switch (transform.parent.name)
        {
            // Every case uses the same scheme: Challenge k saves the key ChallengeReward(k-1),
            // with the key itself as the value, and uses rewards[2k-1]. For example, Challenge1
            // uses ChallengeReward0 and rewards[1], and Challenge34_AT16 uses ChallengeReward33
            // and rewards[67], so rewards needs at least 68 entries. When a key is missing,
            // PlayerPrefs.GetInt returns 0, so a first claim of this case on a fresh save passes
            // 250.
            case "Challenge1":
                // CoinTotal is not written here; CountUpCoin saves it as its animation begins, so a
                // second claim during the animation adds to this one.
                coin = PlayerPrefs.GetInt("CoinTotal") + 250;
                // The lifetime coin statistic is saved at once, before the count-up finishes.
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 250);
                // The claim flag is saved immediately, as are the coins when the coroutine starts.
                PlayerPrefs.SetString("ChallengeReward0", "ChallengeReward0");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[1].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge2":
                coin = PlayerPrefs.GetInt("CoinTotal") + 250;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 250);
                PlayerPrefs.SetString("ChallengeReward1", "ChallengeReward1");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[3].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            // Gem cases read GemTotal instead of CoinTotal and leave TotalCoinsStat alone. As with
            // coins, GemTotal is only written once CountUpGem starts; with GemTotal at 7, this
            // case passes 12.
            case "Challenge3":
                gem = PlayerPrefs.GetInt("GemTotal") + 5;
                PlayerPrefs.SetString("ChallengeReward2", "ChallengeReward2");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[5].GetComponent<UILabel>();
                //add gem
                StartCoroutine("CountUpGem", gem);
                break;
            case "Challenge4":
                gem = PlayerPrefs.GetInt("GemTotal") + 5;
                PlayerPrefs.SetString("ChallengeReward3", "ChallengeReward3");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[7].GetComponent<UILabel>();
                //add gem
                StartCoroutine("CountUpGem", gem);
                break;
            case "Challenge5":
                gem = PlayerPrefs.GetInt("GemTotal") + 5;
                PlayerPrefs.SetString("ChallengeReward4", "ChallengeReward4");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[9].GetComponent<UILabel>();
                //add gem
                StartCoroutine("CountUpGem", gem);
                break;
            case "Challenge6":
                gem = PlayerPrefs.GetInt("GemTotal") + 5;
                PlayerPrefs.SetString("ChallengeReward5", "ChallengeReward5");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[11].GetComponent<UILabel>();
                //add gem
                StartCoroutine("CountUpGem", gem);
                break;
            case "Challenge7":
                coin = PlayerPrefs.GetInt("CoinTotal") + 1000;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 1000);
                PlayerPrefs.SetString("ChallengeReward6", "ChallengeReward6");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[13].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge8":
                gem = PlayerPrefs.GetInt("GemTotal") + 5;
                PlayerPrefs.SetString("ChallengeReward7", "ChallengeReward7");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[15].GetComponent<UILabel>();
                //add gem
                StartCoroutine("CountUpGem", gem);
                break;
            // Of the eight gem cases this is the only one worth 10; Challenge22_AT4 and
            // Challenge23_AT5 give 2, and the remaining five give 5.
            case "Challenge9":
                gem = PlayerPrefs.GetInt("GemTotal") + 10;
                PlayerPrefs.SetString("ChallengeReward8", "ChallengeReward8");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[17].GetComponent<UILabel>();
                //add gem
                StartCoroutine("CountUpGem", gem);
                break;
            case "Challenge10":
                coin = PlayerPrefs.GetInt("CoinTotal") + 500;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 500);
                PlayerPrefs.SetString("ChallengeReward9", "ChallengeReward9");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[19].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge11":
                coin = PlayerPrefs.GetInt("CoinTotal") + 500;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 500);
                PlayerPrefs.SetString("ChallengeReward10", "ChallengeReward10");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[21].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge12":
                // Coin amounts follow no formula: from 30 up to 10000. In every coin case the
                // CoinTotal addend and the TotalCoinsStat addend are equal, so changing a reward
                // means editing both.
                coin = PlayerPrefs.GetInt("CoinTotal") + 50;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 50);
                PlayerPrefs.SetString("ChallengeReward11", "ChallengeReward11");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[23].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge13":
                coin = PlayerPrefs.GetInt("CoinTotal") + 100;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 100);
                PlayerPrefs.SetString("ChallengeReward12", "ChallengeReward12");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[25].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge14":
                coin = PlayerPrefs.GetInt("CoinTotal") + 100;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 100);
                PlayerPrefs.SetString("ChallengeReward13", "ChallengeReward13");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[27].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge15":
                coin = PlayerPrefs.GetInt("CoinTotal") + 250;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 250);
                PlayerPrefs.SetString("ChallengeReward14", "ChallengeReward14");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[29].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge16":
                coin = PlayerPrefs.GetInt("CoinTotal") + 150;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 150);
                PlayerPrefs.SetString("ChallengeReward15", "ChallengeReward15");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[31].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge17":
                coin = PlayerPrefs.GetInt("CoinTotal") + 500;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 500);
                PlayerPrefs.SetString("ChallengeReward16", "ChallengeReward16");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[33].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge18":
                // With CoinTotal at 3200 this passes 13200, and CountUpCoin covers that 10000 gap
                // in the same 0.5 s it uses for small rewards.
                coin = PlayerPrefs.GetInt("CoinTotal") + 10000;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 10000);
                PlayerPrefs.SetString("ChallengeReward17", "ChallengeReward17");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[35].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            // From here on the parent names carry an _AT suffix, which is part of the exact match,
            // so an object named just Challenge19 would match nothing.
            case "Challenge19_AT1":
                coin = PlayerPrefs.GetInt("CoinTotal") + 30;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 30);
                PlayerPrefs.SetString("ChallengeReward18", "ChallengeReward18");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[37].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge20_AT2":
                coin = PlayerPrefs.GetInt("CoinTotal") + 30;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 30);
                PlayerPrefs.SetString("ChallengeReward19", "ChallengeReward19");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[39].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge21_AT3":
                coin = PlayerPrefs.GetInt("CoinTotal") + 30;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 30);
                PlayerPrefs.SetString("ChallengeReward20", "ChallengeReward20");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[41].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge22_AT4":
                gem = PlayerPrefs.GetInt("GemTotal") + 2;
                PlayerPrefs.SetString("ChallengeReward21", "ChallengeReward21");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[43].GetComponent<UILabel>();
                //add gem
                StartCoroutine("CountUpGem", gem);
                break;
            case "Challenge23_AT5":
                gem = PlayerPrefs.GetInt("GemTotal") + 2;
                PlayerPrefs.SetString("ChallengeReward22", "ChallengeReward22");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[45].GetComponent<UILabel>();
                //add gem
                StartCoroutine("CountUpGem", gem);
                break;
            case "Challenge24_AT6":
                coin = PlayerPrefs.GetInt("CoinTotal") + 50;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 50);
                PlayerPrefs.SetString("ChallengeReward23", "ChallengeReward23");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[47].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge25_AT7":
                coin = PlayerPrefs.GetInt("CoinTotal") + 200;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 200);
                PlayerPrefs.SetString("ChallengeReward24", "ChallengeReward24");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[49].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge26_AT8":
                coin = PlayerPrefs.GetInt("CoinTotal") + 500;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 500);
                PlayerPrefs.SetString("ChallengeReward25", "ChallengeReward25");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[51].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge27_AT9":
                coin = PlayerPrefs.GetInt("CoinTotal") + 750;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 750);
                PlayerPrefs.SetString("ChallengeReward26", "ChallengeReward26");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[53].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge28_AT10":
                coin = PlayerPrefs.GetInt("CoinTotal") + 1000;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 1000);
                PlayerPrefs.SetString("ChallengeReward27", "ChallengeReward27");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[55].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge29_AT11":
                coin = PlayerPrefs.GetInt("CoinTotal") + 50;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 50);
                PlayerPrefs.SetString("ChallengeReward28", "ChallengeReward28");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[57].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge30_AT12":
                coin = PlayerPrefs.GetInt("CoinTotal") + 100;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 100);
                PlayerPrefs.SetString("ChallengeReward29", "ChallengeReward29");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[59].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge31_AT13":
                coin = PlayerPrefs.GetInt("CoinTotal") + 150;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 150);
                PlayerPrefs.SetString("ChallengeReward30", "ChallengeReward30");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[61].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge32_AT14":
                coin = PlayerPrefs.GetInt("CoinTotal") + 200;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 200);
                PlayerPrefs.SetString("ChallengeReward31", "ChallengeReward31");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[63].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge33_AT15":
                coin = PlayerPrefs.GetInt("CoinTotal") + 250;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 250);
                PlayerPrefs.SetString("ChallengeReward32", "ChallengeReward32");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[65].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
            case "Challenge34_AT16":
                coin = PlayerPrefs.GetInt("CoinTotal") + 250;
                PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 250);
                PlayerPrefs.SetString("ChallengeReward33", "ChallengeReward33");
                //reward visibility
                visibleLabel = ChallengesManager.instance.rewards[67].GetComponent<UILabel>();
                //add coins
                StartCoroutine("CountUpCoin", coin);
                break;
        }
    }
#endregion

    /// <summary>
    /// Saves c, then shrinks the claimed reward label to zero over 0.5 s and counts the coin label
    /// up from the previous CoinTotal to c over another 0.5 s.
    /// </summary>
    IEnumerator CountUpCoin(int c)
    {
        // Looked up once; the same UILabel is then rewritten on every frame of the count-up.
        UILabel mainCoin = ChallengesManager.instance.coinLabel;
        // Read before the SetInt below, so it still holds the total from before this claim.
        // OnClick computed c from the same stored value just before, so for Challenge1 with 1000
        // saved, startCoin is 1000 and c is 1250.
        int startCoin = PlayerPrefs.GetInt("CoinTotal");
        // Saving on this first, synchronous step keeps the reward even if the animation is cut
        // short, for example when this GameObject is deactivated and Unity stops its coroutines.
        PlayerPrefs.SetInt("CoinTotal", c);
        // Sets CoinManager's in-memory total to the saved value at once, ahead of the visible
        // count-up.
        CoinManager.instance.coinTotal = c;
        // The scale at this moment is what gets restored at the end; if the label were already
        // shrunk, that reduced scale would be the one put back.
        Vector3 startScale = visibleLabel.transform.localScale;
        Vector3 endScale = Vector3.zero;
        //sizedown rewards
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);
        float sizeTime = 0f;
        // Shrinks over 0.5 s of scaled game time: at sizeTime 0.2 the label is at 60 % of its
        // size. Time is added after the yield, so the first frame shows full size. While
        // Time.timeScale is 0, deltaTime is 0 and this loop does not end.
        while (sizeTime < 0.5f)
        {
            float scale = (sizeTime / 0.5f);
            visibleLabel.transform.localScale = Vector3.Lerp(startScale, endScale, scale);
            yield return null;
            sizeTime += Time.deltaTime;
        }
        // The loop exits before the factor reaches 1, so the zero scale is set here directly.
        visibleLabel.transform.localScale = endScale;
        //show coins
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);
        sizeTime = 0;
        while (sizeTime < 0.5f)
        {
            // Mathf.Lerp clamps its factor to 0..1, so a long last frame cannot push the counter
            // past c.
            float scale = (sizeTime / 0.5f);
            // With 1000 stored before and c = 1250, halfway shows 1125. The cast drops the fraction.
            int coinCounter = (int)Mathf.Lerp(startCoin, c, scale);
            mainCoin.text = coinCounter.ToString();
            yield return null;
            sizeTime += Time.deltaTime;
        }
        // The last loop frame can show a truncated value below c, say 1249 instead of 1250, so the
        // exact total is written here.
        mainCoin.text = c.ToString();
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.coinsMenu);
        // The label stays at zero scale for the whole count-up and returns to its recorded size
        // only here, just before DisplayUpdates.
        visibleLabel.transform.localScale = startScale;
        // Called last, once the save, the text and the label scale are all final.
        ChallengesManager.instance.DisplayUpdates();
    }

    /// <summary>
    /// Same sequence as CountUpCoin for gems; it saves GemTotal and keeps CoinManager.gemCount in
    /// step with it.
    /// </summary>
    IEnumerator CountUpGem(int g)
    {
        UILabel mainGem = ChallengesManager.instance.gemLabel;
        // Same rule as in CountUpCoin: the old GemTotal is read before it is overwritten. For
        // Challenge9 with 12 saved, startGem is 12 and g is 22.
        int startGem = PlayerPrefs.GetInt("GemTotal");
        PlayerPrefs.SetInt("GemTotal", g);
        // Keeps CoinManager.gemCount equal to the saved GemTotal from the first frame.
        CoinManager.instance.gemCount = g;
        Vector3 startScale = visibleLabel.transform.localScale;
        Vector3 endScale = Vector3.zero;
        //sizedown rewards
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.weaponSwoosh);
        float sizeTime = 0f;
        while (sizeTime < 0.5f)
        {
            float scale = (sizeTime / 0.5f);
            visibleLabel.transform.localScale = Vector3.Lerp(startScale, endScale, scale);
            yield return null;
            sizeTime += Time.deltaTime;
        }
        visibleLabel.transform.localScale = endScale;
        //show gems
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);
        sizeTime = 0;
        while (sizeTime < 0.5f)
        {
            float scale = (sizeTime / 0.5f);
            // Counting from 12 to 22, halfway shows 17; at a quarter the value 14.5 is truncated
            // to 14.
            int gemCounter = (int)Mathf.Lerp(startGem, g, scale);
            mainGem.text = gemCounter.ToString();
            yield return null;
            sizeTime += Time.deltaTime;
        }
        // Writes the exact total, since the loop can end one step short of it.
        mainGem.text = g.ToString();
        AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.coinsMenu);
        // Restores the label to the scale recorded at the start, after the gem counter has reached
        // its final value.
        visibleLabel.transform.localScale = startScale;
        ChallengesManager.instance.DisplayUpdates();
    }
}
