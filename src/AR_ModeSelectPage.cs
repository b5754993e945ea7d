/*
 * Mode-select menu handlers that start an async scene load or open a web link. The transparent
 * overlay acts as a busy flag: each handler acts only while it is inactive, then turns it on, so
 * repeated taps or a held Escape start just one load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AR_ModeSelectPage : MonoBehaviour {

	public GameObject transparent;
	AsyncOperation ao;

	// Use this for initialization
	void Start () {
		transparent.SetActive (false);
	
	}

	void Update()
	{
		if (Input.GetKey (KeyCode.Escape)) {
			BackToMainPage();
		}
	}

	public void Mode1_Levels () {
		if (!transparent.activeInHierarchy) {
			print(PlayerPrefs.GetString("AR"));

			ao=SceneManager.LoadSceneAsync ("LevelPage");
			transparent.SetActive (true);
		}
	}

	public void Mode2_Endless(){
		if (!transparent.activeInHierarchy) {

			// Only the exact values OFF and ON start a load; any other AR setting leaves the
			// overlay off and loads nothing.
			if (PlayerPrefs.GetString("AR")=="OFF") {
				transparent.SetActive(true);
				ao=SceneManager.LoadSceneAsync ("EndlessWithoutAR");
			}

			if (PlayerPrefs.GetString("AR")=="ON") {
				transparent.SetActive(true);
				ao=SceneManager.LoadSceneAsync("EndlessWithAR");


			}
		}
	}

	public void HowToPlayAR_Click(){
		if (!transparent.activeInHierarchy) {
						ao=SceneManager.LoadSceneAsync ("AR_HowToPlay");
						transparent.SetActive (true);
				}
	}


	public void DownloadImageClick(){
		if (!transparent.activeInHierarchy) {
			Application.OpenURL("http://www.zombiegame.example/images/zombieposter.jpg");
		}

	}

	public void BackToMainPage(){
		if (!transparent.activeInHierarchy) {
						ao = SceneManager.LoadSceneAsync ("MainPage_New");
						transparent.SetActive (true);
				}
	}


	void OnGUI()
	{
		GUI.skin.button.fontSize=Screen.width/10;
		// Once any load has begun, ao is set and a full-screen Loading button covers the menu;
		// font size follows width, e.g. 1080 pixels gives 108.
		if (ao!=null) {
			GUI.Button (new Rect (0,0, Screen.width,Screen.height), "Loading...");

			
		}
	}
}
