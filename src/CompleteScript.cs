/*
 * Level-complete panel handlers. The scene name is parsed as the mission number, which sets the
 * next-level scene name and decides whether the task result is shown. The shop and result views
 * are brought in by sliding this panel out to x=-50 with iTween and sliding the target to x=0. The
 * static _IsComplete flag, reset in Start, is raised when the task result is shown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class CompleteScript : MonoBehaviour {

	Scene activescene;
	string newSceneName;
	 
	GameObject ShopDialogue;
	GameObject TaskResult;


	int missionNo;
	UISprite chkBox;
	UISprite check;

	//________________End mission scene task result script__________

	public static bool _IsComplete;


	// Use this for initialization
	void Start () {

		_IsComplete = false;

		activescene=SceneManager.GetActiveScene();
		missionNo=int.Parse(activescene.name);

		ShopDialogue=GameObject.Find ("ShopDialogue");
		TaskResult = GameObject.Find ("TaskCompleteResult");
		
		// Fixed child path under TaskCompleteResult: child 1, then its child 0, then that one's
		// child 0.
		chkBox = TaskResult.transform.GetChild (1).GetChild(0).gameObject.GetComponent<UISprite>();
		check = TaskResult.transform.GetChild (1).GetChild(0).GetChild(0).gameObject.GetComponent<UISprite>();

		missionNo=int.Parse(SceneManager.GetActiveScene().name);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator ShopCall_FromCmplt(){
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(-50,transform.position.y,0),"time",0.3f,"easetype",iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(ShopDialogue,iTween.Hash("position",new Vector3(0,ShopDialogue.transform.position.y,0),"time",0.3f,"easetype",iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds(0.1f);
		// The interstitial is requested after both slides have started.
		AdMobManager._AdMobInstance.showInterstitial ();
	}



	public void Next_Click(){

		AdMobManager._AdMobInstance.showInterstitial ();
		// The next level is the current number plus one, e.g. scene 7 loads scene 8.
		newSceneName = (int.Parse (activescene.name) + 1).ToString ();
		SceneManager.LoadScene (newSceneName);
	}



	public void ShopBtn_Click(){
		ShopDialogue.GetComponent<ShopScript> ().Shop_call_no = 2;
		StartCoroutine(ShopCall_FromCmplt());

	}


	public void ChestBOX_Click(){
		SceneManager.LoadScene("ChestBox");
	}

	public void ModeClick(){
		SceneManager.LoadScene ("AR_ModeSelect");
	}



	//_____________end Mission_____code_________


	public void NextToSeeTaskResult(){

		// Mission 1 returns to the level page instead of showing the task result.
		if (missionNo == 1)
				{
			SceneManager.LoadScene ("LevelPage");
				
				} else {
						_IsComplete = true;

						iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (-50, gameObject.transform.position.y, 0), "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
						// The result panel is scaled up and moved to the centre at the same time.
						iTween.ScaleTo (TaskResult, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
						iTween.MoveTo (TaskResult, iTween.Hash ("position", new Vector3 (0, TaskResult.transform.position.y, 0), "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
		
				}

		}

	public void WatchVideo(){
		UnityAds._UnityAdInstance.UnityRewardedAds ();
	}
	
}
