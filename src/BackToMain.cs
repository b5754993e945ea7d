using UnityEngine;
using UnityEngine.SceneManagement;

public class BackToMain : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
				// Escape, the Android back key, goes to the mode page, not the main page.
				if (Input.GetKey (KeyCode.Escape)) {
						BackToModePage ();
				}
		}


		public void BackToMainPage(){

		print ("main page....");
		SceneManager.LoadScene("MainPage_New");

	}

	public void BackToModePage(){

		print ("mode page....");
		SceneManager.LoadScene("AR_ModeSelect");

	}
}
