/*
 * Goes back from the menu to the main screen: it moves the main camera, turns the main UI on again
 * with every mainUIAssets entry except index 3, makes sure introGO is active, sets two tints back
 * to white, and turns off the menu UI.
 */
using UnityEngine;

public class Button_Home : MonoBehaviour
{
    public GameObject introGO;

    void OnClick() 
    {
        UIManager.instance.CameraClip();

        Camera.main.transform.position = new Vector3(0, 7f, -60f);
        Camera.main.transform.LookAt(new Vector3(0, 2f, -100f));

        //enable mainUI
        UIManager.instance.EnableMainUI();
        // Index 3 is skipped by reference rather than by position, and the code reads up to index
        // 4, so mainUIAssets needs at least five entries.
        foreach (GameObject c in UIManager.instance.mainUIAssets)
            if (!object.ReferenceEquals(UIManager.instance.mainUIAssets[3], c))
                c.SetActive(true);
        //disable characters
        UIManager.instance.mainUIAssets[3].SetActive(false);
        //check if introGO is off
        if (!introGO.activeSelf)
            introGO.SetActive(true);

        UIManager.instance.mainUIAssets[2].GetComponent<UITexture>().color = Color.white;
        UIManager.instance.mainUIAssets[4].GetComponent<UISprite>().color = Color.white;
        UIManager.instance.mainUIAssets[2].transform.GetChild(0).gameObject.SetActive(true);

        //disable menuUI
        UIManager.instance.DisableMenuUI();
    }
}
