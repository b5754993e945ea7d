/*
 * Persists the AR setting as an "ON" or "OFF" string in PlayerPrefs and drives a two-position
 * slider knob that shows it, with local x at -60 for ON and 60 for OFF. Start restores the knob
 * from the stored string, Update snaps a dragged knob to the nearer side once _checkSlidePos is
 * raised, and the two click handlers jump straight to one side.
 */
using UnityEngine;

public class SliderScript : MonoBehaviour {

	public bool _checkSlidePos;
	public GameObject On;
	public GameObject Off, HowToPlay;
	void Start ()
    {
        _checkSlidePos = false;
        // GetInt returns 0 when the key was never written, so on the first run AR defaults to OFF,
        // and the flag stops this from repeating.
        if (PlayerPrefs.GetInt("onceAR_off") == 0)
        {
            PlayerPrefs.SetString("AR","OFF");
            HowToPlay.SetActive(false);
            PlayerPrefs.SetInt("onceAR_off", 1);
            
        }
        if (PlayerPrefs.GetString("AR") == "OFF")
        {
            On.SetActive(false);
            HowToPlay.SetActive(false);
            transform.localPosition = new Vector3(60, transform.localPosition.y, transform.localPosition.z);
        }
        else if (PlayerPrefs.GetString("AR") == "ON")
        {
            On.SetActive(true);
            HowToPlay.SetActive(true);
            transform.localPosition = new Vector3(-60, transform.localPosition.y, transform.localPosition.z);
        }
    }
	
	
	void Update ()
    {

        // The y argument clamps the constant 0, so y is forced to 0 every frame, while x is held
        // within -60 to 60.
        transform.localPosition = new Vector3(Mathf.Clamp(transform.localPosition.x, -60, 60), Mathf.Clamp(0, -60, 60), transform.localPosition.z);
        if (_checkSlidePos)
        {
            // The sign of x picks the side, and exactly 0 counts as OFF.
            if (transform.localPosition.x >= 0)
            {
                transform.localPosition = new Vector3(60, transform.localPosition.y, transform.localPosition.z);
                Off.SetActive(true);
                On.SetActive(false);
                HowToPlay.SetActive(false);
                PlayerPrefs.SetString("AR", "OFF");
            }
            else if (transform.localPosition.x < 0)
            {
                transform.localPosition = new Vector3(-60, transform.localPosition.y, transform.localPosition.z);
                Off.SetActive(false);
                On.SetActive(true);
                HowToPlay.SetActive(true);
                PlayerPrefs.SetString("AR", "ON");
            }
            // Clearing the flag makes each snap happen once, until something sets the flag again.
            _checkSlidePos = false;
        }
	}


    public void ClickOff()
    {
        transform.localPosition = new Vector3(-60, transform.localPosition.y, transform.localPosition.z);
        Off.SetActive(false);
        On.SetActive(true);
        HowToPlay.SetActive(true);
        PlayerPrefs.SetString("AR", "ON");
    }
    public void ClickOn()
    {
        transform.localPosition = new Vector3(60, transform.localPosition.y, transform.localPosition.z);
        Off.SetActive(true);
        On.SetActive(false);
        HowToPlay.SetActive(false);
        PlayerPrefs.SetString("AR", "OFF");
    }
}
