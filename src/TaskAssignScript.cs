/*
 * Shows the current level's two task texts in a popup that iTween scales in and out, copies the
 * same texts to the Task1 and Task2 result labels, and handles the level navigation buttons. The
 * level number comes from the active scene's name, parsed as an integer. On levels above 1, Start
 * disables the pause button's collider. Once the introduction is over, Update starts AssignTask,
 * which shows the popup, hides it, re-enables pause and tells TaskManager the game may start. From
 * the pause menu, SEETask_AgainAtPause reopens the popup and BackToPause closes it and brings
 * PauseDialogue back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class TaskAssignScript : MonoBehaviour
{
		public GameObject PauseDialogue;
		GameObject pauseBtn;
		UISprite BackBtn;
		UISprite arrowBtn2;
		UILabel TextLabel1;
		UILabel TextLabel2;
		UILabel task1_ResultLabel;
		UILabel task2_ResultLabel;
		public string task1;
		public string task2;
		int level_no;
		string newSceneName;
		bool flg = false;
	
		// Use this for initialization
		void Start () {
				// Children are fetched by index, so the hierarchy must keep the two text labels at
				// indexes 0 and 1, the back sprite at index 2 and the arrow sprite at index 4.
				TextLabel1 = this.transform.GetChild (0).gameObject.GetComponent<UILabel> ();
				TextLabel2 = this.transform.GetChild (1).gameObject.GetComponent<UILabel> ();
				arrowBtn2 = this.transform.GetChild (4).gameObject.GetComponent<UISprite> ();
				
				task1_ResultLabel = GameObject.Find ("Task1").GetComponentInChildren<UILabel> ();
				task2_ResultLabel = GameObject.Find ("Task2").GetComponentInChildren<UILabel> ();
				BackBtn = this.transform.GetChild (2).gameObject.GetComponent<UISprite> ();
				
				BackBtn.enabled = false;
				
				// Scene names must be plain integers such as "7". Any other name makes int.Parse
				// throw, and the rest of Start does not run.
				level_no = int.Parse (SceneManager.GetActiveScene ().name);
				
				flg = false;
				// TaskText overwrites the public task1 and task2 fields, so it must run before
				// they are copied. On level 1 only task1 is set, and task2 keeps whatever it
				// already held.
				TaskText (level_no);
				task1_ResultLabel.text = task1;
				task2_ResultLabel.text = task2;
				
				pauseBtn = GameObject.Find ("PauseBtn");
				// Pause stays blocked until AssignTask re-enables it. Level 1 never runs
				// AssignTask, so its button is left enabled.
				if (level_no > 1) {
						pauseBtn.GetComponent<BoxCollider> ().enabled = false;
				}
		}
	
	
	
		IEnumerator AssignTask ()
		{
				TaskText (level_no);
				TextLabel1.text = task1; 
				TextLabel2.text = task2;
			
				// Timeline: a 0.1 s wait, then a 1 s scale-up; 5 s later a 1 s scale-down starts,
				// and isStartGame is set about 5.2 s after the coroutine began.
				yield return new WaitForSeconds (0.1f);
			
				iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		
				yield return new WaitForSeconds (5f);
				iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
	
				pauseBtn.GetComponent<BoxCollider> ().enabled = true;
		
				yield return new WaitForSeconds (0.1f);
				GameObject.Find ("TextManager").GetComponent<TaskManager> ().isStartGame = true;
		}
		
		/// <summary>
		/// Public so the pause menu can reach it, but as an iterator it only runs when passed to
		/// StartCoroutine. Unlike AssignTask, it shows the back button and also slides the popup to
		/// x = 0, keeping its y.
		/// </summary>
		public IEnumerator SEETask_AgainAtPause ()
		{
				TaskText (level_no);
				TextLabel1.text = task1; 
				TextLabel2.text = task2;
				BackBtn.enabled = true;
				if (level_no == 1) {
						arrowBtn2.enabled = false;
				}
				yield return new WaitForSeconds (0.1f);
				
				iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
				iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(0f,gameObject.transform.position.y,0f),"time",0.2f,"easetype",iTween.EaseType.easeOutElastic));
		}
		IEnumerator BackToPauseAgain ()
		{
				// PauseDialogue starts sliding back half a second into this popup's 1 s shrink, so
				// the two animations overlap.
				yield return new WaitForSeconds (0.1f);
				BackBtn.enabled = false;
				iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
				iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(0f,gameObject.transform.position.y,0f),"time",0.2f,"easetype",iTween.EaseType.easeOutElastic));
				yield return new WaitForSeconds (0.5f);
				iTween.MoveTo(PauseDialogue,iTween.Hash("position",new Vector3(0f,PauseDialogue.transform.position.y,0f),"time",0.2f,"easetype",iTween.EaseType.easeOutElastic));
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (level_no > 1 && Vuforia.DefaultTrackableEventHandlerLevel.IsInActivelevels == false) {
						if(TaskManager.IsIntroduceOver == true)
						{
								// flg limits the coroutine to one start per scene load, even
								// though these conditions stay true on later frames.
								if(!flg)
								{
										StartCoroutine (AssignTask ());
										flg = true;
								}
						}
				}
				
		}
	
	
		public void Next_Click ()
		{
				if (CompleteScript._IsComplete == true) { //If IsComplete is true,>>Load next level
						// Example: in scene "7" this loads scene "8". The completed and failed
						// checks are separate ifs.
						newSceneName = (int.Parse (SceneManager.GetActiveScene ().name) + 1).ToString ();
						SceneManager.LoadScene (newSceneName);
				}
				if (FailScript._IsFailed == true) {//If IsFailed is true,>>Load current scene again
						SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
				}
		}
	
		/// <summary>
		/// A level number above 20 matches neither branch, and no scene is loaded.
		/// </summary>
		public void Next_Click_Complte ()
		{
				//Load the Level Page scene when levelno is less than 20..
				if (level_no < 20) {
						SceneManager.LoadScene ("LevelPage");
				}
				// Load the congo scene when all level is complte...
				if (level_no == 20) {
						SceneManager.LoadScene ("CongoScene");
				}
		
		}
		
		public void BackToPause ()
		{
				StartCoroutine (BackToPauseAgain ());
		}
		
		//For Displaying task for every level(1to20)
		void TaskText (int levelno)
		{
				// Level numbers outside 1 to 20 match no case and leave task1 and task2 unchanged.
				switch (levelno) {
				case 1:
						task1 = "NO TASKS AVAILABLE";
						break;
			
				case 2:
						task1 = "Kill 30 Tiny Zombies";
						task2 = "Kill 30 Blood Sucker";	
						break;
			
				case 3:
						task1 = "Kill 20 Tiny Zombies";
						task2 = "Kill 30 Blood Sucker";	
						break;
			
				case 4:
						task1 = "Kill 30 Tiny Zombies";
						task2 = "Kill 10 Flesh Eater in minute";	
						break;
			
				case 5:
						task1 = "Survive with all humans";
						task2 = "Kill 30 Flesh Eater";	
						break;
			
				case 6:
						task1 = "Survive with atleast 1 human";
						task2 = "Kill 30 Flesh Eater";	
						break;
			
				case 7:
						task1 = "Kill 20 Flesh Eater";
						task2 = "100"+"%".ToString()+" health of any 1 Human";
						break;
			
				case 8:
						task1 = "Kill 10 Blood Sucker in 1 minute";
						task2 = "Kill 10 Bone Walker in 1 minute ";	
						break;
			
				case 9:
						task1 = "Kill 20 Bone Walker";
						task2 = "Survive with atleast 2 human ";	
						break;
						
				case 10:
						task1 = "100"+"%".ToString()+" health of 1 Human";
						task2 = "Without using Bomb Power";	
						break;
			
				case 11:
						task1 = "Kill 20 Giant twitcher";
						task2 = "Kill 40 Total Zombies";
						break;
			
				case 12:
						task1 = "Kill 10 Bone Walker in 1 minute";
						task2 = "Survive with atleast 2 humans";
						break;
			
				case 13:
						task1 = "No Train Crash";
						task2 = "without using Bomb Power";
						break;
			
				case 14:
						task1 = "100 % health of 1 Human";
						task2 = "without using Bomb Power ";
						break;
			
				case 15:
						task1 = "Survive with atleast 2 human";
						task2 = "Kill 40 Total Zombies";
						break;
			
				case 16:
						task1 = "100 % health of 1 Human";
						task2 = "Kill 20 Creepy";
						break;
			
				case 17:
						task1 = "Survive with all Humans";
						task2 = "Kill Total 10 Zombies in 1 minute";
						break;
			
				case 18:
						task1 = "No Train Crash";
						task2 = "without using Frizzier Power";
						break;
			
				case 19:
						task1 = "Kill Total 30 Zombies";
						task2 = "without using Bomb Power";
						break;
			
				case 20:
						task1 = "No Train Crash";
						task2 = "Survive with all Humans";
						break;
				}

		}


}
