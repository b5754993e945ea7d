using UnityEngine;
using UnityEngine.SceneManagement;

public class ClickEvents : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void HomeClick(){

		SceneManager.LoadScene ("MainPage_New");

	}

	public void LevelpageClick(){
		// From 20 opened levels on, this button goes to CongoScene instead of the level list.
		if (PlayerPrefs.GetInt ("open_level") >= 20) {
						SceneManager.LoadScene ("CongoScene");
				} else {
						SceneManager.LoadScene ("LevelPage");
				}
	}
}
