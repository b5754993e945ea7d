/*
 * Drives the failure panel's buttons. Retry, home, mode and shop each add one to a failure count
 * kept in PlayerPrefs under "failNo", and an AdMob interstitial is shown on every third failure.
 * Retry reloads the current scene, while home and mode load fixed scenes. The shop button does not
 * change scene: it slides this panel off to the left and the shop dialogue into the centre.
 * NextToSeeTaskResult raises the static _IsFailed flag and swaps this panel for the task result
 * panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FailScript : MonoBehaviour {
	Scene activescene;
	GameObject ShopDialogue;
	/// <summary>
	/// Static, so other scripts share it. Start resets it to false each time the scene loads.
	/// </summary>
	public static bool _IsFailed;
	private static int failedNoInt;
	GameObject TaskResult;
	UISprite chkBox;
	UISprite check;
	void Start () {
		_IsFailed = false;
		activescene = SceneManager.GetActiveScene();
		ShopDialogue = GameObject.Find ("ShopDialogue");
		// GameObject.Find returns only active objects, so TaskResult must be active when Start
		// runs or the two lookups below throw.
		TaskResult = GameObject.Find("TaskCompleteResult");
		chkBox = TaskResult.transform.GetChild (1).GetChild (0).gameObject.GetComponent<UISprite> ();
		check = TaskResult.transform.GetChild (1).GetChild (0).GetChild (0).gameObject.GetComponent<UISprite> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator ShopCall_FromFail(){
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(this.gameObject,iTween.Hash("position",new Vector3(-50f,this.gameObject.transform.position.y,0),"time",0.3f,"easetype",iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(ShopDialogue,iTween.Hash("position",new Vector3(0f,ShopDialogue.transform.position.y,0),"time",0.3f,"easetype",iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds(0.01f);
		// GetInt returns 0 for a missing key, so the first failure counts as 1. Ads show at counts
		// 3, 6, 9 and so on.
		failedNoInt=PlayerPrefs.GetInt("failNo");
		failedNoInt=failedNoInt+1;
		PlayerPrefs.SetInt("failNo",failedNoInt);
		if(failedNoInt % 3==0){
			AdMobManager._AdMobInstance.showInterstitial();
		}
	}
	public void Retry_click(){
		failedNoInt=PlayerPrefs.GetInt("failNo");
		failedNoInt=failedNoInt+1;
		PlayerPrefs.SetInt("failNo",failedNoInt);
		if(failedNoInt % 3==0){
			AdMobManager._AdMobInstance.showInterstitial();
		}
		// Reloads the scene by the name captured in Start.
		SceneManager.LoadScene (activescene.name);
	}
	public void ShopBtn_Click(){
		ShopDialogue.GetComponent<ShopScript> ().Shop_call_no = 1;
		StartCoroutine(ShopCall_FromFail());
	}
	public void HomeClick(){
		failedNoInt=PlayerPrefs.GetInt("failNo");
		failedNoInt=failedNoInt+1;
		PlayerPrefs.SetInt("failNo",failedNoInt);
		if(failedNoInt % 3==0){
			AdMobManager._AdMobInstance.showInterstitial();
		}
		SceneManager.LoadScene ("MainPage_New");
	}
	public void ModeClick(){
		failedNoInt=PlayerPrefs.GetInt("failNo");
		failedNoInt=failedNoInt+1;
		PlayerPrefs.SetInt("failNo",failedNoInt);
		if(failedNoInt % 3==0){
			AdMobManager._AdMobInstance.showInterstitial();
		}
		SceneManager.LoadScene ("AR_ModeSelect");
	}
	public void NextToSeeTaskResult()
    {
		// As CompleteScript does for the complete panel; TaskAssignScript.Next_Click then replays the mission.
		_IsFailed = true;
		iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (-50, gameObject.transform.position.y, 0), "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
		iTween.ScaleTo (TaskResult, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.MoveTo (TaskResult, iTween.Hash ("position", new Vector3 (0, TaskResult.transform.position.y, 0), "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
    }
	public void WatchVideo(){
		UnityAds._UnityAdInstance.UnityRewardedAds ();
	}
}
