using UnityEngine;

/// <summary>
/// Pause button of the mission scenes; TaskAssignScript blocks its collider until the objectives
/// have been shown. While _isPaused is set the timer, waves, zombies and trains hold.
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
			iTween.MoveTo (PauseDialogue, iTween.Hash ("position", new Vector3 (0, PauseDialogue.transform.position.y, 0), "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
		}
	}

	public void ResumeClick(){
		_isPaused = false;
		iTween.MoveTo (PauseDialogue, iTween.Hash ("position", new Vector3 (-50, PauseDialogue.transform.position.y, 0), "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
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
