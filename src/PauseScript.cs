using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pause button of the mission scenes; TaskAssignScript blocks its collider until the objectives
/// have been shown. While _isPaused is set the timer, waves, zombies, trains and fights hold.
/// </summary>
public class PauseScript : MonoBehaviour {

	public static bool _isPaused;
	public GameObject TaskPanel;
	GameObject PauseDialogue;

	// Use this for initialization
	void Start () {
		// Static, so a new level must clear what the last one left.
		_isPaused = false;
		PauseDialogue = TaskPanel.GetComponent<TaskAssignScript> ().PauseDialogue;
	}

	public void PauseClick(){
		if (!_isPaused) {
			_isPaused = true;
			HoldFights (true, "Human1", "Human2", "Human3");
			iTween.MoveTo (PauseDialogue, iTween.Hash ("position", new Vector3 (0, PauseDialogue.transform.position.y, 0), "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
		}
	}

	public void ResumeClick(){
		_isPaused = false;
		HoldFights (false, "Human1", "Human2", "Human3");
		iTween.MoveTo (PauseDialogue, iTween.Hash ("position", new Vector3 (-50, PauseDialogue.transform.position.y, 0), "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
	}

	/// <summary>
	/// The hits come from animation events, so the fights hold with the animations of every zombie
	/// and of the named humans, as TaskManager holds them at a win or a loss.
	/// </summary>
	public static void HoldFights(bool hold, params string[] humans){
		List<GameObject> fighters = new List<GameObject> (GameObject.FindGameObjectsWithTag ("zombie"));
		foreach (string human in humans) {
			if (GameObject.Find (human) != null) {
				fighters.Add (GameObject.Find (human));
			}
		}
		foreach (GameObject fighter in fighters) {
			if (hold) {
				fighter.GetComponent<Animator> ().StartPlayback ();
			} else {
				fighter.GetComponent<Animator> ().StopPlayback ();
			}
		}
	}

	/// <summary>
	/// Shows the objectives again; their back button (TaskAssignScript.BackToPause) brings the
	/// pause dialogue back.
	/// </summary>
	public void SeeTaskClick(){
		iTween.MoveTo (PauseDialogue, iTween.Hash ("position", new Vector3 (-50, PauseDialogue.transform.position.y, 0), "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
		StartCoroutine (TaskPanel.GetComponent<TaskAssignScript> ().SEETask_AgainAtPause ());
	}
}
