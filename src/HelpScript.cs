/*
 * Plays a timed help sequence and then loads the level scene named by the "Level" PlayerPrefs
 * integer as text; for example, Level 3 loads scene "3". The board pops in and the lady slides to
 * (-1, -0.5, 0). The board's first text appears about 1.6 seconds in, the second about 8 seconds
 * later, and the level loads 7 seconds after that. Skip loads the level at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class HelpScript : MonoBehaviour {
	GameObject board;
	GameObject lady;
	GameObject transparent;
	// Use this for initialization
	void Start () {
		board = this.transform.GetChild (0).gameObject;
		lady = this.transform.GetChild (1).gameObject;
	
		board.transform.GetChild (0).gameObject.SetActive (false);
		board.transform.GetChild (1).gameObject.SetActive (false);
		StartCoroutine (StartHelpCall());
		
	}

	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator StartHelpCall(){
		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo (board, iTween.Hash ("scale", new Vector3 (1,1,1), "time", 0.1f, "easetype", iTween.EaseType.easeInBounce));
		yield return new WaitForSeconds (0.1f);
		iTween.MoveTo (lady, iTween.Hash ("position", new Vector3 (-1f, -0.5f, 0), "time", 1, "easetype", iTween.EaseType.easeInBack));
		yield return new WaitForSeconds (1f);
		board.transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (8f);
		board.transform.GetChild (1).gameObject.SetActive (true);
		yield return new WaitForSeconds (7f);
		SceneManager.LoadScene (PlayerPrefs.GetInt ("Level").ToString ());
	}
	public void NextText()
	{
		// Only shows the second text early. The coroutine keeps running and still loads the level
		// on its own schedule.
		board.transform.GetChild (1).gameObject.SetActive (true);
	}
	public void skip()
	{
		SceneManager.LoadScene (PlayerPrefs.GetInt ("Level").ToString ());
	}
}
