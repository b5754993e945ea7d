using UnityEngine;
using System.Collections;

/// <summary>
/// On EmptyObj of the menu scenes: takes the menu's buttons out of reach while a popup opens and
/// brings them back when it closes.
/// </summary>
public class TweenManager : MonoBehaviour {

	public GameObject[] AllButtons;
	Vector3[] scales;

	// Use this for initialization
	void Start () {
		scales = new Vector3[AllButtons.Length];
		for (int i = 0; i < AllButtons.Length; i++) {
			scales [i] = AllButtons [i].transform.localScale;
		}
	}

	public IEnumerator CallBackAllBtn(){
		for (int i = 0; i < AllButtons.Length; i++) {
			iTween.ScaleTo (AllButtons [i], iTween.Hash ("scale", Vector3.zero, "time", 0.3f, "easetype", iTween.EaseType.easeInBack));
		}
		yield return null;
	}

	/// <summary>
	/// Waits for the popup's one-second tween, then scales the buttons back.
	/// </summary>
	public IEnumerator my_wait(){
		yield return new WaitForSeconds (1f);
		for (int i = 0; i < AllButtons.Length; i++) {
			iTween.ScaleTo (AllButtons [i], iTween.Hash ("scale", scales [i], "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
		}
	}
}
