/*
 * Keeps a count of fire trains in PlayerPrefs under "TotalFireTrain". The count is shown on a
 * UILabel when the "AR" preference is "ON" and on a TextMesh when it is "OFF". Clicking this
 * object spends one fire train when the count is positive, the static isTrainFired flag is false
 * and DefaultTrackableEventHandlerLevel.IsInActivelevels is false. It then sets isTrainFired, so
 * no later click spends one until other code clears the flag.
 */
using UnityEngine;
using Vuforia;


public class FireTrainInstantiate : MonoBehaviour {

	

	int availableFireTrain;
	UILabel FireTrainCountLabel;
	TextMesh FireTrainCountMesh;
	public static bool isTrainFired;

	
	void Start () {
		// With any "AR" value other than "ON" or "OFF", neither display is looked up and every
		// text update in this class is skipped.
		if (PlayerPrefs.GetString ("AR") == "ON") {
			FireTrainCountLabel = GameObject.Find ("FireTrainCountLabel").GetComponent<UILabel> ();
		} else if (PlayerPrefs.GetString ("AR") == "OFF") {
			FireTrainCountMesh = GameObject.Find ("FireTrain_CountMesh").GetComponent<TextMesh> ();
		}

		isTrainFired = false;
		if (PlayerPrefs.GetInt ("Initial_ToTalFireTrain") == 0) {
			availableFireTrain = 5;
			PlayerPrefs.SetInt ("TotalFireTrain", availableFireTrain);
			if (PlayerPrefs.GetString ("AR") == "ON") {
				FireTrainCountLabel.text = availableFireTrain.ToString ();
				} else if (PlayerPrefs.GetString ("AR") == "OFF") {
					FireTrainCountMesh.text = availableFireTrain.ToString ();
				}
			
			PlayerPrefs.SetInt ("Initial_ToTalFireTrain", 1);
		}
		else {
			// After the first run, the stored count is set to 10 at each Start, so those sessions
			// begin with 10. The very first run begins with 5.
			PlayerPrefs.SetInt ("TotalFireTrain", 10);
			availableFireTrain = PlayerPrefs.GetInt ("TotalFireTrain");

			if (PlayerPrefs.GetString ("AR") == "ON") {
				FireTrainCountLabel.text = availableFireTrain.ToString ();
			} else if (PlayerPrefs.GetString ("AR") == "OFF") {
				FireTrainCountMesh.text = availableFireTrain.ToString ();
			}
		}
	}
	public void OnMouseDown(){
		if (availableFireTrain > 0 && isTrainFired == false && !DefaultTrackableEventHandlerLevel.IsInActivelevels) {
			
			availableFireTrain--;
			PlayerPrefs.SetInt ("TotalFireTrain", availableFireTrain);
			availableFireTrain = PlayerPrefs.GetInt ("TotalFireTrain");
			if (PlayerPrefs.GetString ("AR") == "ON") {
				FireTrainCountLabel.text = availableFireTrain.ToString ();
			} else if (PlayerPrefs.GetString ("AR") == "OFF") {
				FireTrainCountMesh.text = availableFireTrain.ToString ();
			}
			isTrainFired = true;

        } else {
			Debug.Log ("Buy from shop");
		}
	
	}
	/// <summary>
	/// Re-reads the stored count every frame, so changes made to "TotalFireTrain" elsewhere appear
	/// on the display.
	/// </summary>
	void Update () {
		if (PlayerPrefs.GetString ("AR") == "ON") {
			FireTrainCountLabel.text = PlayerPrefs.GetInt ("TotalFireTrain").ToString ();
		} else if (PlayerPrefs.GetString ("AR") == "OFF") {
			FireTrainCountMesh.text = PlayerPrefs.GetInt ("TotalFireTrain").ToString ();
		}
		
			
	}
}
