using UnityEngine;

/// <summary>
/// Pause and resume of the endless scenes; ZombieController sends no wave while _isPaused_E is set,
/// and the zombies on the field hold their walk.
/// </summary>
public class PauseEndlesswithoutAR : MonoBehaviour {

	public static bool _isPaused_E;
	public GameObject PauseDialogue;

	// Use this for initialization
	void Start () {
		_isPaused_E = false;
	}

	public void PauseClick(){
		_isPaused_E = true;
		PauseScript.HoldFights (true);
		iTween.MoveTo (PauseDialogue, iTween.Hash ("position", new Vector3 (0, PauseDialogue.transform.position.y, 0), "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
	}

	public void ResumeClick(){
		_isPaused_E = false;
		PauseScript.HoldFights (false);
		iTween.MoveTo (PauseDialogue, iTween.Hash ("position", new Vector3 (-50, PauseDialogue.transform.position.y, 0), "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
	}
}
