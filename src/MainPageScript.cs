/*
 * Runs the main menu. Start turns the "sound", "music" and "vibration" preferences into button
 * sprites, where 1 means off and 0 means on. Click handlers toggle those preferences, scale popups
 * in and out with iTween, load scenes or open store and web pages. The enabled state of the
 * "Transparent" sprite acts as a modal lock: handlers that open a popup or leave the scene turn it
 * on, guarded handlers do nothing while it is on, and SettingBack and No turn it off. A button
 * click sound plays only while "sound" is 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainPageScript : MonoBehaviour
{
    /// <summary>
    /// Chosen in the inspector. It picks which store page Like and MoreGames open.
    /// </summary>
    public enum AccountValue { google, samsung, amazon }
    public AccountValue AccountName;
    public AudioSource btnsound;
    GameObject settingPopUp;
    GameObject ExitPopUp;
    GameObject Sound;
    GameObject Music;
    GameObject Vibration;
    UISprite transparent;
    /// <summary>
    /// Set when Escape opens the exit popup, so holding the key does not restart the tween every
    /// frame. Only No clears it.
    /// </summary>
    bool flg;


    void Start()
    {
        flg = false;
        settingPopUp = GameObject.Find("SettingPopUp");
        ExitPopUp = GameObject.Find("ExitPopUp");
        Sound = GameObject.Find("Sound");
        Music = GameObject.Find("Music");
        Vibration = GameObject.Find("Vibration");
        // Must be active at load so Find can reach it. It starts disabled, leaving the menu
        // unlocked.
        transparent = GameObject.Find("Transparent").GetComponent<UISprite>();
        transparent.enabled = false;
        // A stored value other than 0 or 1 leaves the sprite as authored.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            Sound.GetComponent<UISprite>().spriteName = "sound_off";
        }
        else if (PlayerPrefs.GetInt("sound") == 0)
        {
            Sound.GetComponent<UISprite>().spriteName = "sound_on";
        }
        if (PlayerPrefs.GetInt("music") == 1)
        {
            Music.GetComponent<UISprite>().spriteName = "music_off";
        }
        else if (PlayerPrefs.GetInt("music") == 0)
        {
            Music.GetComponent<UISprite>().spriteName = "music_on";
        }
        if (PlayerPrefs.GetInt("vibration") == 1)
        {
            Vibration.GetComponent<UISprite>().spriteName = "vibration off";
        }
        else if (PlayerPrefs.GetInt("vibration") == 0)
        {
            Vibration.GetComponent<UISprite>().spriteName = "vibration on";
        }
    }


    void Update()
    {
        if (Input.GetKey(KeyCode.Escape) && !flg)
        {
            // As ExitBtnClick does, transparent locks the other buttons while this exit popup is open.
            transparent.enabled = true;
            // Like ExitBtnClick, this opens the exit popup, but it also starts TweenManager's
            // CallBackAllBtn coroutine and sets flg.
            StartCoroutine(GameObject.Find("EmptyObj").GetComponent<TweenManager>().CallBackAllBtn());
            iTween.ScaleTo(ExitPopUp, iTween.Hash("scale", new Vector3(1f, 1f, 1f),
               "time", 1f,
                     "easetype", iTween.EaseType.easeOutElastic));
            flg = true;
        }
    }



    public void PlayClick()
    {
        if (!transparent.enabled)
        {
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                btnsound.Play();

            }
            // The lock is set before the load, so further clicks while the scene changes are
            // ignored.
            transparent.enabled = true;
            SceneManager.LoadScene("AR_ModeSelect");
        }
    }

    public void IntroZombieHelpClick()
    {
        if (!transparent.enabled)
        {
            transparent.enabled = true;
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                btnsound.Play();

            }
            SceneManager.LoadScene("IntroduceZombie");
        }
    }


    public void SettingBtnClick()
    {
        if (!transparent.enabled)
        {
            transparent.enabled = true;
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                btnsound.Play();

            }
            // The popup grows to full scale over 1 s. The lock stays on until SettingBack.
            iTween.ScaleTo(settingPopUp, iTween.Hash("scale", new Vector3(1f, 1f, 1f),
                 "time", 1f,
                       "easetype", iTween.EaseType.easeOutElastic));
        }
    }

    public void AboutBtnClick()
    {
        if (!transparent.enabled)
        {
            transparent.enabled = true;
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                btnsound.Play();

            }
            SceneManager.LoadScene("About");
        }
    }

    public void ExitBtnClick()
    {
        if (!transparent.enabled)
        {
            transparent.enabled = true;
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                btnsound.Play();

            }
            iTween.ScaleTo(ExitPopUp, iTween.Hash("scale", new Vector3(1f, 1f, 1f),
                "time", 1f,
                       "easetype", iTween.EaseType.easeOutElastic));
        }
    }

    /// <summary>
    /// The branch is chosen by the current sprite name, not the preference. The click sound is
    /// checked before the value is written, so turning sound off still clicks and turning it on is
    /// silent. normalSprite is updated too, so the button's idle state shows the new icon.
    /// </summary>
    public void SoundBtnClick()
    {
        if (Sound.GetComponent<UISprite>().spriteName == "sound_on")
        {
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                btnsound.Play();

            }
            print("soundon");
            PlayerPrefs.SetInt("sound", 1);
            Sound.GetComponent<UISprite>().spriteName = "sound_off";
            Sound.GetComponent<UIButton>().normalSprite = "sound_off";
        }
        else if (Sound.GetComponent<UISprite>().spriteName == "sound_off")
        {
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                btnsound.Play();

            }
            print("soundoff");
            PlayerPrefs.SetInt("sound", 0);
            Sound.GetComponent<UISprite>().spriteName = "sound_on";
            Sound.GetComponent<UIButton>().normalSprite = "sound_on";
        }

    }

    /// <summary>
    /// Same toggle pattern for music. The click sound still depends on "sound", not "music".
    /// </summary>
    public void MusicBtnClick()
    {
        if (Music.GetComponent<UISprite>().spriteName == "music_on")
        {
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                btnsound.Play();

            }
            print("musicon");
            PlayerPrefs.SetInt("music", 1);
            Music.GetComponent<UISprite>().spriteName = "music_off";
            Music.GetComponent<UIButton>().normalSprite = "music_off";
        }
        else if (Music.GetComponent<UISprite>().spriteName == "music_off")
        {
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                btnsound.Play();

            }
            print("musicoff");
            PlayerPrefs.SetInt("music", 0);
            Music.GetComponent<UISprite>().spriteName = "music_on";
            Music.GetComponent<UIButton>().normalSprite = "music_on";
        }

    }

    /// <summary>
    /// These sprite names contain a space, unlike the sound and music names, and must match the
    /// atlas exactly.
    /// </summary>
    public void VibrationBTnClick()
    {
        if (Vibration.GetComponent<UISprite>().spriteName == "vibration on")
        {
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                btnsound.Play();

            }
            PlayerPrefs.SetInt("vibration", 1);
            Vibration.GetComponent<UISprite>().spriteName = "vibration off";
            Vibration.GetComponent<UIButton>().normalSprite = "vibration off";
        }
        else if (Vibration.GetComponent<UISprite>().spriteName == "vibration off")
        {
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                btnsound.Play();

            }
            PlayerPrefs.SetInt("vibration", 0);
            Vibration.GetComponent<UISprite>().spriteName = "vibration on";
            Vibration.GetComponent<UIButton>().normalSprite = "vibration on";
        }

    }

    /// <summary>
    /// Not guarded by the lock, because it must run while the settings popup holds the lock. It
    /// shrinks the popup to zero and releases the lock.
    /// </summary>
    public void SettingBack()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            btnsound.Play();

        }
        transparent.enabled = false;
        iTween.ScaleTo(settingPopUp, iTween.Hash("scale", new Vector3(0f, 0f, 0f),
                     "time", 1f,
                           "easetype", iTween.EaseType.easeInElastic));
    }

    public void Yes()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            btnsound.Play();

        }
        Application.Quit();
    }

    /// <summary>
    /// Releases the lock and flg and shrinks the exit popup. Like, PrivacyPolicy and MoreGames also
    /// call it to close up.
    /// </summary>
    public void No()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            btnsound.Play();

        }
        transparent.enabled = false;
        flg = false;
        iTween.ScaleTo(ExitPopUp, iTween.Hash("scale", new Vector3(0f, 0f, 0f),
             "time", 1f,
                   "easetype", iTween.EaseType.easeInElastic));
    }


    /// <summary>
    /// Unlike PrivacyPolicy and MoreGames, this does not check the lock, so it works while a popup
    /// holds it. An AccountName outside the three values opens nothing, but No still runs.
    /// </summary>
    public void Like()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            btnsound.Play();

        }
        if (AccountName == AccountValue.google)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);

        }
        else if (AccountName == AccountValue.samsung)
        {
            Application.OpenURL("http://www.samsung.com/levant/apps/mobile/galaxyapps/");

        }
        else if (AccountName == AccountValue.amazon)
        {
            Application.OpenURL("https://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=SolvoRix%20Services%20Pvt.%20Ltd&node=2350149011");
        }
        No();
    }

    /// <summary>
    /// Runs only while the lock is off. Calling No afterwards also resets flg and shrinks the exit
    /// popup.
    /// </summary>
    public void PrivacyPolicy()
    {
        if (!transparent.enabled)
        {
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                btnsound.Play();

            }
            Application.OpenURL("https://sites.google.com/site/belredor");
            No();
        }
    }
    public void MoreGames()
    {
        if (!transparent.enabled)
        {
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                btnsound.Play();

            }
            if (AccountName == AccountValue.google)
            {
                Application.OpenURL("https://play.google.com/store/search?q=cyratix&hl=en");

            }
            else if (AccountName == AccountValue.samsung)
            {
                Application.OpenURL("http://www.samsung.com/levant/apps/mobile/galaxyapps/");

            }
            else if (AccountName == AccountValue.amazon)
            {
                Application.OpenURL("https://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=SolvoRix%20Services%20Pvt.%20Ltd&node=2350149011");
            }
            No();
        }
    }
    /// <summary>
    /// TempleDancer and SuperMarket open fixed store pages without the lock check or click sound.
    /// </summary>
    public void TempleDancer()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.cyratix.templedancer&hl=en");

    }

    public void SuperMarket()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.cyratix.shoppingmallstory&hl=en");

    }
}
