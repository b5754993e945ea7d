/*
 * Watches the Target's TargetPoint for failure and, once it fails, shows the overlay, bounces the
 * TryAgain panel into view, has RetryScript compute the score, and disables spawning and the
 * shotgun.
 */
using UnityEngine;

public class TextManager : MonoBehaviour {

    private GameObject targetobj;
    private GameObject transparent;
    public GameObject levelfail;
    bool flg;
    GameObject ZombieGen;
	public GameObject Shotgun;

	// Use this for initialization
	void Start () {
        flg = false;
        levelfail = GameObject.Find("TryAgain");
        targetobj = GameObject.Find("Target");        
        transparent = GameObject.Find("Transparent");
        // Find only returns active objects, so Transparent is looked up before being hidden.
        transparent.SetActive(false);
        ZombieGen = GameObject.Find("ZombieGen");
		Shotgun = GameObject.Find("Shotgun");
	}
	
	// Update is called once per frame
	void Update () {
		if (!flg && targetobj.GetComponent<TargetPoint>().isfailed == true)
		{
			transparent.SetActive(true);
			iTween.MoveTo(levelfail, iTween.Hash(
				"position",
				new Vector3(
					levelfail.transform.position.x,
					0.2f,
					levelfail.transform.position.z), 
				"time", 0.6f, 
				"easetype", iTween.EaseType.easeOutBounce
			));

			levelfail.GetComponent<RetryScript>().ScoreCalculate();
			// flg makes this run once; without it the tween and score calculation would repeat
			// every frame.
			flg = true;
			ZombieGen.SetActive(false);
			Shotgun.SetActive(false);
		}
	}
}
