/*
 * Handles taps on numbered level buttons and the back button of the AR level select. A level loads
 * only if it is unlocked, and a full-screen loading overlay shows while it loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoad_AR : MonoBehaviour
{
    private int current_level;
    /// <summary>
    /// Static, so one accepted tap blocks every LevelLoad_AR button until a scene load replaces
    /// them or a locked tap clears the flag. Each instance's Start resets it.
    /// </summary>
    private static bool Is_Clicked;

    private GameObject scrollview;
    private GameObject blackdots;
    private GameObject whitedots;
    private GameObject trainloadingsprite;

    private AsyncOperation ao;

    private GameObject zombie;
    
    // Use this for initialization
    void Start ()
    {
        trainloadingsprite = GameObject.Find("TrainLoad");
        Is_Clicked = false;

    }
	
	// Update is called once per frame
	void Update ()
    {
	}


    /// <summary>
    /// The button's object name must be the level number, since int.Parse throws on anything else.
    /// The first unlocked tap while helpmode is 0 goes to HelpScene, saving the level in "Level"
    /// and setting helpmode to 1. Later taps load the scene named by the number.
    /// </summary>
    public void LevelToLoad()
    {

        if (!Is_Clicked)
        {
            current_level = int.Parse(gameObject.name);

            Is_Clicked = true;

            if (current_level <= PlayerPrefs.GetInt("open_level"))
            {

                if (PlayerPrefs.GetInt("helpmode") == 0)
                {

                    ao = SceneManager.LoadSceneAsync("HelpScene");
                    PlayerPrefs.SetInt("Level", current_level);
                    PlayerPrefs.SetInt("helpmode", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("Level", current_level);
                    ao=SceneManager.LoadSceneAsync(current_level.ToString());

                }

            }
            // A locked level shakes the button on three axes and clears Is_Clicked so another tap
            // is accepted.
            if (current_level > PlayerPrefs.GetInt("open_level"))
            {
                

                iTween.ShakePosition(gameObject, iTween.Hash("x", 0.8f, "time", 0.3f));
                iTween.ShakePosition(gameObject, iTween.Hash("y", 0.5f, "time", 0.3f));
                iTween.ShakePosition(gameObject, iTween.Hash("z", 0.8f, "time", 0.3f));
                print("level locked.....");
                Is_Clicked = false;
                
            }
        }

    }

    void OnGUI()
    {
        GUI.skin.button.fontSize = Screen.width / 10;

        if ( ao!=null)
        {

            GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "Loading...");
        }

    }



    public void BackToModePage()
    {
        if (!Is_Clicked)
        {
            print("mode page....");
            SceneManager.LoadScene("AR_ModeSelect");
            Is_Clicked = true;
        }
     }
}
