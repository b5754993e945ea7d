using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Reads the "sound" pref every frame, so a change made on another screen takes effect at once.
/// </summary>
public class Sound : MonoBehaviour
{
    AudioSource myaudio;

    // Use this for initialization
    void Start ()
    {
        myaudio = GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update ()
    {
       // 0 means unmuted and 1 means muted. Any other value leaves the mute state unchanged.
       if(PlayerPrefs.GetInt("sound") == 0)
        {
            myaudio.mute = false;
        }
       else if(PlayerPrefs.GetInt("sound") == 1)
        {
            myaudio.mute = true;
        }
    }
}
