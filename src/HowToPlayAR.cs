/*
 * Shows an AR setup guide: three hidden labels are filled and revealed on a timer while a typing
 * sound plays from the second child of the "Sounds" object. The first step appears almost at once,
 * the download link about 15 seconds later and the scan step 5 seconds after that. The sound stops
 * 5 seconds later. Escape returns to the mode select scene, and a button opens the poster image in
 * the browser.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class HowToPlayAR : MonoBehaviour {
	public GameObject stepsToPlay;
	public GameObject linktext;
	public GameObject stepsText;

	AudioSource TypeSound;

	void Start () {
		stepsToPlay.SetActive (false);
		linktext.SetActive (false);
		stepsText.SetActive (false);
		TypeSound =GameObject.Find ("Sounds").transform.GetChild (1).GetComponent<AudioSource> ();
		StartCoroutine (ShowSteps());

	}
	IEnumerator ShowSteps()
	{	
		yield return new WaitForSeconds (0.01f);
		stepsToPlay.GetComponent<UILabel> ().text = "1.  DownLoad and install the game. \n2. Download the Target image from  \n    website (either Colored or black&White)";
		stepsToPlay.SetActive (true);
		yield return new WaitForSeconds (0.01f);

		TypeSound.Play ();
		yield return new WaitForSeconds (15f);
		linktext.GetComponent<UILabel> ().text = "(http://www.poster-download.example/images/zombieposter.jpg)";
		linktext.SetActive (true);
		yield return new WaitForSeconds (5f);
		stepsText.GetComponent<UILabel> ().text = "3. Scan that image from your device. ";
		stepsText.SetActive (true);

		yield return new WaitForSeconds (5f);
		TypeSound.Stop ();
	}
	void Update () {
		// GetKey is true on every frame the key is held, and on Android the back button reports as
		// Escape.
		if (Input.GetKey (KeyCode.Escape)) {
			BackToModePage ();
		}
	}

	public void BackToModePage () {
		SceneManager.LoadScene ("AR_ModeSelect");
	}

	public void DownloadImageClick () {
		Application.OpenURL ("http://www.poster-download.example/images/zombieposter.jpg");
	}
}
