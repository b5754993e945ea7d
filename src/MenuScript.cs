/*
 * Drives a sprite menu where each button carries its own instance, and OnMouseDown branches on
 * that object's tag. Opening the settings or exit popup starts TweenManager.CallBackAllBtn and
 * scales the popup to 0.4 with z at 0. Back and no start TweenManager.my_wait and shrink the popup
 * to zero. The sound toggle writes both "sound" and "music", while the music toggle writes only
 * "music".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour
{
    GameObject settingPopUp;
    GameObject ExitPopUp;
    public Sprite sound_on;
    public Sprite sound_off;
    public Sprite music_on;
    public Sprite music_off;
    /// <summary>
    /// Per-instance latch so a held Escape opens the exit popup once. The "no" branch clears it on
    /// that instance only.
    /// </summary>
    bool flg;
    void Start()
    {
        settingPopUp = GameObject.Find("SettingPopUp");
        ExitPopUp = GameObject.Find("ExitPopUp");
        flg = false;

    }
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape) && !flg)
        {
            StartCoroutine(GameObject.Find("EmptyObj").GetComponent<TweenManager>().CallBackAllBtn());
            iTween.ScaleTo(ExitPopUp, iTween.Hash("scale", new Vector3(0.4f, 0.4f, 0f),
               "time", 1f,
                     "easetype", iTween.EaseType.easeOutElastic));
            flg = true;
        }

    }
    /// <summary>
    /// Called only for objects with a collider. An object has one tag, so at most one branch runs
    /// per click.
    /// </summary>
    public void OnMouseDown()
    {
        if (gameObject.tag == "playbtn")
        {
            SceneManager.LoadScene("AR_ModeSelect");
        }
        if (gameObject.tag == "settingbtn")
        {
            StartCoroutine(GameObject.Find("EmptyObj").GetComponent<TweenManager>().CallBackAllBtn());
            iTween.ScaleTo(settingPopUp, iTween.Hash("scale", new Vector3(0.4f, 0.4f, 0f),
                 "time", 1f,
                       "easetype", iTween.EaseType.easeOutElastic));
        }
        if (gameObject.tag == "exitbtn")
        {
            StartCoroutine(GameObject.Find("EmptyObj").GetComponent<TweenManager>().CallBackAllBtn());
            iTween.ScaleTo(ExitPopUp, iTween.Hash("scale", new Vector3(0.4f, 0.4f, 0f),
                "time", 1f,
                       "easetype", iTween.EaseType.easeOutElastic));
        }
        if (gameObject.tag == "sound")
        {
             // Toggling compares sprite asset names, so the assigned sprites must be named exactly
             // "sound_on" and "sound_off" for later clicks to keep matching.
             if (gameObject.GetComponent<SpriteRenderer>().sprite.name == "sound_on")
            {
                print("soundon");
                PlayerPrefs.SetInt("sound", 1);
                // Turning sound off also turns music off, and turning it back on restores both.
                PlayerPrefs.SetInt("music", 1);
                gameObject.GetComponent<SpriteRenderer>().sprite = sound_off;
            }
            else if (gameObject.GetComponent<SpriteRenderer>().sprite.name == "sound_off")
            {
                print("soundoff");
                PlayerPrefs.SetInt("sound", 0);
                PlayerPrefs.SetInt("music", 0);
                gameObject.GetComponent<SpriteRenderer>().sprite = sound_on;
            }

        }

        if (gameObject.tag == "music" )
        {
            // Same name-based toggle as sound, but it changes only the music preference.
            if (gameObject.GetComponent<SpriteRenderer>().sprite.name == "music_on" )
            {
                print("musicon");
                PlayerPrefs.SetInt("music", 1);
                gameObject.GetComponent<SpriteRenderer>().sprite = music_off;
            }
            else if (gameObject.GetComponent<SpriteRenderer>().sprite.name == "music_off" )
            {
                print("musicoff");
                PlayerPrefs.SetInt("music", 0);
                gameObject.GetComponent<SpriteRenderer>().sprite = music_on;
            }

        }

        if (gameObject.tag == "back")
        {
            StartCoroutine(GameObject.Find("EmptyObj").GetComponent<TweenManager>().my_wait());
            iTween.ScaleTo(settingPopUp, iTween.Hash("scale", new Vector3(0f, 0f, 0f),
                "time", 1f,
                       "easetype", iTween.EaseType.easeInElastic));
        }

        if (gameObject.tag == "yes")
        {
            Application.Quit();
        }

        if (gameObject.tag == "no")
        {
            flg = false;
            StartCoroutine(GameObject.Find("EmptyObj").GetComponent<TweenManager>().my_wait());
            iTween.ScaleTo(ExitPopUp, iTween.Hash("scale", new Vector3(0f, 0f, 0f),
            "time", 1f,
                   "easetype", iTween.EaseType.easeInElastic));
        }

    }
}
