/*
 * Shows or hides this object's children as an alert panel while AR mode is "ON", following
 * DefaultTrackableEventHandlerLevel.IsInActivelevels. The static _isAlert records whether the
 * panel is shown.
 */
using UnityEngine;
using Vuforia;


public class ImageAlert : MonoBehaviour
{
    public static bool _isAlert;
    /// <summary>
    /// flg1 and flg2 make the hide pass and the show pass each run once per change of
    /// IsInActivelevels, rather than on every frame.
    /// </summary>
    private bool flg1;
    private bool flg2;

    private GameObject taskManager;
    // Use this for initialization
    void Start ()
    {
        _isAlert = false;
        flg1 = flg2 = false;
        taskManager = GameObject.Find("TextManager");

       
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (PlayerPrefs.GetString("AR") == "ON")
        {
            if (!DefaultTrackableEventHandlerLevel.IsInActivelevels && !flg1)
            {
                _isAlert = false;
                for (int i = 0; i < gameObject.transform.childCount; i++)
                {
                    gameObject.transform.GetChild(i).gameObject.SetActive(false);
                }
                flg2 = false;
                flg1 = true;
            }
            // The panel is shown only while the task has neither failed nor been won.
            if (DefaultTrackableEventHandlerLevel.IsInActivelevels && !flg2 && taskManager.GetComponent<TaskManager>().isFailed == false && taskManager.GetComponent<TaskManager>().IsWinner == false)
            {
                _isAlert = true;
                for (int i = 0; i < gameObject.transform.childCount; i++)
                {
                    gameObject.transform.GetChild(i).gameObject.SetActive(true);
                }
                flg1 = false;
                flg2 = true;
            }
        }
    }

    public void DownloadClick()
    {
        Application.OpenURL("http://www.poster-downloads.example/images/zombieposter.jpg");
    }

    /// <summary>
    /// Hides the panel without resetting flg2, so it stays closed until IsInActivelevels turns
    /// false and then true again.
    /// </summary>
    public void CloseAlert()
    {
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            gameObject.transform.GetChild(i).gameObject.SetActive(false);
        }
        _isAlert = false;
    }
}
