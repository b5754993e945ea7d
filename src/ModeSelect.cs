/*
 * Loads a game mode when its button is tapped. The button's tag picks the "AR" preference and the
 * target scene, and the load runs asynchronously. Once a load starts, OnGUI covers the screen with
 * a "Loading..." button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ModeSelect : MonoBehaviour {

    GameObject mode1;
    GameObject mode2;
    /// <summary>
    /// Null until a load begins. OnGUI treats a non-null value as the loading state.
    /// </summary>
    AsyncOperation ao = null;
	// Use this for initialization
	void Start () {
	
	}
 
    void OnMouseDown()
    {
        print(gameObject.tag);
        if (gameObject.tag == "mode1")
        {
            PlayerPrefs.SetString("AR", "OFF");
            // The first entry goes to HelpScene and sets "helpmode". Later entries load by the
            // build index stored in "MissionNo", which is 0 if that key is unset.
            if (PlayerPrefs.GetInt("helpmode") == 0)
            {
                ao = SceneManager.LoadSceneAsync("HelpScene");
                PlayerPrefs.SetInt("helpmode", 1);
            }
            else ao = SceneManager.LoadSceneAsync(PlayerPrefs.GetInt("MissionNo"));
        }

        else if (gameObject.tag == "Mode1WithAR")
        {
            PlayerPrefs.SetString("AR", "ON");
            if (PlayerPrefs.GetInt("helpmode") == 0)
            {
                ao = SceneManager.LoadSceneAsync("HelpScene");
                PlayerPrefs.SetInt("helpmode", 1);
            }
            else ao = SceneManager.LoadSceneAsync(PlayerPrefs.GetInt("MissionNo"));
        }

        else if (gameObject.tag == "mode2")
        {
            ao = SceneManager.LoadSceneAsync("EndlessWithoutAR");
        }
        else if (gameObject.tag == "Mode2WithAR")
        {
            ao = SceneManager.LoadSceneAsync("EndlessWithAR");
        }
    }
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
        // The font is a tenth of the screen width, so a 1080-pixel-wide screen gives size 108.
        GUI.skin.button.fontSize = Screen.width / 10;
        if (ao != null)
        {
            GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "Loading...");
        }
    }
}
