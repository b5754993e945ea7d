/*
 * Decides whether each level's two tasks are met and publishes the results in the static
 * IsTask1Completed and IsTask2Completed flags, which Task2_Result polls. The kill counters are
 * public statics, so code elsewhere can raise them. Start zeroes the counters and flags, reads the
 * level number from the scene name, finds the three human health labels and snapshots the stored
 * power counts. Update checks the timed tasks of levels 4, 8, 12 and 17 on every frame, and all
 * other tasks only once TaskManager reports IsWinner. Most checks also test flg1 or flg2, so a
 * task met once is not set again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TaskCompletedScript : MonoBehaviour
{
		/// <summary>
		/// Static, so the counts are shared across instances and scenes; they only return to zero
		/// when Start runs.
		/// </summary>
		public static int NoOfPatluDead;
		public static int NoOfFemaleDead;
		public static int NoOfCoatmanDead;
		public static int NoOfSkeltonDaed;
		public static int NoOfJumperDead;
		public static int NoOfDogDead;
		public static int NoOfBossDead;
		UILabel patluLabel;
		UILabel femaleLabel;
		UILabel CoatmanLabel;
		UILabel skeleltonLabel;
		UILabel JumperLabel;
		UILabel DogLabel;
		UILabel BossLabel;
	
		int levelNo;
	
		/// <summary>
		/// Once true, nothing in this class clears these flags before the next Start.
		/// </summary>
		public static bool IsTask1Completed;
		public static bool IsTask2Completed;

		GameObject _textManager;
		GameObject AllHumans;
		
		/// <summary>
		/// The health checks parse each label's text as an integer, so the text must hold digits
		/// only.
		/// </summary>
		TextMesh HumanHealthValue1;
		TextMesh HumanHealthValue2;
		TextMesh HumanHealthValue3;

		/// <summary>
		/// Power counts read from PlayerPrefs at scene start. A later equal reading means that
		/// power was not used in between. A missing key reads as 0.
		/// </summary>
		int InitialBombPower;
		int InitialthunderPower;
		int InitailFrizzierPower;
		int InitialFireTrainPower;

		bool flg1;
		bool flg2;
	
		void Start ()
		{
			NoOfBossDead = NoOfDogDead = NoOfJumperDead = NoOfSkeltonDaed = NoOfCoatmanDead = NoOfFemaleDead = NoOfPatluDead = 0;
			IsTask1Completed = IsTask2Completed = false;
			// Scene names must be integers, because every check in Update branches on this value.
			levelNo = int.Parse (SceneManager.GetActiveScene ().name);
			_textManager = GameObject.Find ("TextManager");
			AllHumans = GameObject.Find ("Human_char");
			flg1 = flg2 = false;
			
			// GameObject.Find returns null when no active object has the name, and calling
			// GetComponent on that null throws, so all three health labels must exist when the
			// scene starts.
			HumanHealthValue1 = GameObject.Find ("healthValue1").GetComponent <TextMesh> ();
			HumanHealthValue2 = GameObject.Find ("healthValue2").GetComponent <TextMesh> ();
			HumanHealthValue3 =	GameObject.Find ("healthValue3").GetComponent <TextMesh> ();
			
			
			InitialBombPower = PlayerPrefs.GetInt ("TotalBomb");
			InitialthunderPower = PlayerPrefs.GetInt ("TotalThunder");
			InitailFrizzierPower = PlayerPrefs.GetInt ("TotalFrizzier");
			InitialFireTrainPower = PlayerPrefs.GetInt ("TotalFireTrain");
		}
	
		void Update ()
		{
				//Level:4 respectively
				//Task2
				if (levelNo == 4) {
						// Met once 10 Flesh Eaters are down while the timer still reads 60 s or
						// more.
						if (NoOfCoatmanDead >= 10 && _textManager.GetComponent<TaskManager> ().timer >= 60f && flg2 == false) {
								IsTask2Completed = true; 
								flg2 = true;
						}
			   
				} else if (levelNo == 8) {//Level:8 respectively
						// Level 8 times both tasks: NoOfFemaleDead for task 1 and NoOfSkeltonDaed
						// for task 2, each under the same timer rule.
						if (NoOfFemaleDead >= 10 && _textManager.GetComponent<TaskManager> ().timer >= 60f && flg1 == false) {
								IsTask1Completed = true;
								flg1 = true;
						}
					
						if (NoOfSkeltonDaed >= 10 && _textManager.GetComponent<TaskManager> ().timer >= 60f && flg2 == false) {
								IsTask2Completed = true;
								flg2 = true;
						}
					
				} else if (levelNo == 12) {//Level:12 respectively
						// Only level 12's task 1 is timed; its task 2 is checked in the after-win
						// block.
						if (NoOfSkeltonDaed >= 10 && _textManager.GetComponent<TaskManager> ().timer >= 60f && flg1 == false) {
								IsTask1Completed = true;	
								flg1 = true;
						}
						
				} else if (levelNo == 17) {//Level:17 respectively
						// Uses the total zombie count.
						if (TaskManager.noOfZombies >= 10 && _textManager.GetComponent<TaskManager> ().timer >= 60f  && flg2 == false) {
								IsTask2Completed = true;
								flg2 = true;
						}
						
				}
				
				// Everything below waits for TaskManager.IsWinner, so these tasks can only be met
				// on a won level. Once IsWinner is true, the checks run again on every frame.
				if (_textManager.GetComponent<TaskManager> ().IsWinner == true) {
				
			#region Task1
				
				
						if (levelNo == 2) {//Level:2 respectively
				
								if (NoOfPatluDead >= 30 && flg1 == false) {
										IsTask1Completed = true;
										flg1 = true;
								}
				
						} else if (levelNo == 3) {//Level:3 respectively
				
								if (NoOfPatluDead >= 20 && flg1 == false) {
										IsTask1Completed = true;
										flg1 = true;
								}
				
						} else if (levelNo == 4) {//Level:4 respectively
				
								if (NoOfPatluDead >= 30 && flg1 == false) {
										IsTask1Completed = true;
										flg1 = true;
								}
	
						} else if (levelNo == 5) {//Level:5 respectively
				
								// The child count of Human_char is taken as the number of humans
								// left. Level 5 needs exactly 3, while level 6 accepts 1 or more.
								if (AllHumans.transform.childCount == 3  && flg1 == false) {
										IsTask1Completed = true;
										flg1 = true;
								}
				
						} else if (levelNo == 6) {//Level:6 respectively
				
								if (AllHumans.transform.childCount >= 1 && flg1 == false) {
										IsTask1Completed = true;
										flg1 = true;
								}
				
						} else if (levelNo == 7) {//Level:7 respectively
				
								if (NoOfCoatmanDead >= 20 && flg1 == false) {
										IsTask1Completed = true;
										flg1 = true;
								}
				
						} else if (levelNo == 9) {//Level:9 respectively
				
								if (NoOfSkeltonDaed >= 20 && flg1 == false) {
										IsTask1Completed = true;
										flg1 = true;
								}
				
						} else if (levelNo == 10) {//Level:10 respectively
				
								// Any one of the three labels reading its target value (300, 400,
								// 300) completes the task. A label that is null or destroyed is
								// skipped, since Unity's == treats destroyed objects as null. Text
								// that is not a number makes int.Parse throw.
								if (HumanHealthValue1 != null) {
					
										if (int.Parse (HumanHealthValue1.text) == 300) {
												IsTask1Completed = true;
												flg1 = true;
										}
								}
				
								if (HumanHealthValue2 != null) {
										if (int.Parse (HumanHealthValue2.text) == 400) {
												IsTask1Completed = true;
												flg1 = true;
										}
								}
				
								if (HumanHealthValue3 != null)
								{
										if (int.Parse (HumanHealthValue3.text) == 300) {
												IsTask1Completed = true;
												flg1 = true;
										}
								}
				
						} else if (levelNo == 11) {//Level:11 respectively
				
								if (NoOfJumperDead >= 20 && flg1 == false) {
										IsTask1Completed = true;
										flg1 = true;
								}
				
						} else if (levelNo == 13) {//Level:13 respectively
				
								// SpawnTrain.NoOfTrainCrashed must still read 0 on a frame when
								// IsWinner is true.
								if (SpawnTrain.NoOfTrainCrashed == 0 && flg1 == false) {
										IsTask1Completed = true;
										flg1 = true;
								}
				
						} else if (levelNo == 14) {//Level:14 respectively
								print ("bomb orig...." + InitialBombPower);
								print ("bomb after...." + PlayerPrefs.GetInt ("TotalBomb"));
								if (HumanHealthValue1 != null) {
					
										if (int.Parse (HumanHealthValue1.text) == 300) {
					
												IsTask1Completed = true;
												flg1 = true;
										}
								}
				
								if (HumanHealthValue2 != null) {
										if (int.Parse (HumanHealthValue2.text) == 400) {
					
												IsTask1Completed = true;
												flg1 = true;
										}
								}
				
								if (HumanHealthValue3 != null) {
										if (int.Parse (HumanHealthValue3.text) == 300) {
					
												IsTask1Completed = true;
												flg1 = true;
										}
								}
				
						 
						} else if (levelNo == 15) {//Level:15 respectively
				
								if (AllHumans.transform.childCount >= 2  && flg1 == false) {
										IsTask1Completed = true;
										flg1 = true;
								}
				
						} else if (levelNo == 16) {//Level:16 respectively
				
								if (HumanHealthValue1 != null) {
					
										if (int.Parse (HumanHealthValue1.text) == 300) {
					
												IsTask1Completed = true;
												flg1 = true;
										}
								}
								if (HumanHealthValue2 != null) {
										if (int.Parse (HumanHealthValue2.text) == 400) {
					
												IsTask1Completed = true;
												flg1 = true;
										}
								}
								if (HumanHealthValue3 != null) {
										if (int.Parse (HumanHealthValue3.text) == 300) {
					
												IsTask1Completed = true;
												flg1 = true;
										}
								}
								// Level 16's kill task is tested here and again in the task 2
								// block. Once this test passes, flg2 stops the second one from
								// setting the flag again.
								if (NoOfDogDead >= 20  && flg2 == false) {
										IsTask2Completed = true;
										flg2 = true;
								}
				
						} else if (levelNo == 17) {//Level:17 respectively
			
								if (AllHumans.transform.childCount == 3 && flg1 == false) {
										IsTask1Completed = true;
										flg1 = true;
								}
							
						} else if (levelNo == 18) {//Level:18 respectively
				
								if (SpawnTrain.NoOfTrainCrashed == 0  && flg1 == false) {
										IsTask1Completed = true;
										flg1 = true;
								}
				
						} else if (levelNo == 19) {//Level:19 respectively
				
								// Example: 29 at the win leaves task 1 unmet, while 30 sets it.
								if (TaskManager.noOfZombies >= 30  && flg1 == false) {
										IsTask1Completed = true;
										flg1 = true;
								}
				
						} else if (levelNo == 20) {//Level:20 respectively
				
								if (SpawnTrain.NoOfTrainCrashed == 0  && flg1 == false) {
										IsTask1Completed = true;
										flg1 = true;
								}
						}
			#endregion
			
						//Task 2
			
						if (levelNo == 2) {//Level:2 respectively
				
								if (NoOfFemaleDead >= 30 && flg2 == false) {
										IsTask2Completed = true;
										flg2 = true;
								}
				
						} else if (levelNo == 3) {//Level:3 respectively
				
								if (NoOfFemaleDead >= 30  && flg2 == false) {
										IsTask2Completed = true;
										flg2 = true;
								}
				
						} else if (levelNo == 5) {//Level:5 respectively
				
								if (NoOfCoatmanDead >= 30  && flg2 == false) {
										IsTask2Completed = true;
										flg2 = true;
								}
				
						} else if (levelNo == 6) {//Level:6 respectively
				
								if (NoOfCoatmanDead >= 30  && flg2 == false) {
										IsTask2Completed = true;
										flg2 = true;
								}
				
						} else if (levelNo == 7) {//Level:7 respectively
				
								if (HumanHealthValue1 != null) {
					
										if (int.Parse (HumanHealthValue1.text) == 300) {
					
												IsTask2Completed = true;
												flg2 = true;
										}
								}
								if (HumanHealthValue2 != null) {
										if (int.Parse (HumanHealthValue2.text) == 400) {
					
												IsTask2Completed = true;
												flg2 = true;
										}
								}
								if (HumanHealthValue3 != null) {
										if (int.Parse (HumanHealthValue3.text) == 300) {
					
												IsTask2Completed = true;
												flg2 = true;
										}
								}
				
						} else if (levelNo == 9) {//Level:9 respectively
				
								if (AllHumans.transform.childCount >= 2  && flg2 == false) {
										IsTask2Completed = true;
										flg2 = true;
								}
				
						} else if (levelNo == 10) {//Level:10 respectively
				
								// Example: 3 bombs at Start and 3 now means no bomb was used, so
								// the task is met; 2 now would leave it unmet.
								if (InitialBombPower == PlayerPrefs.GetInt ("TotalBomb") && flg2 == false) {
										IsTask2Completed = true;
										flg2 = true;
								}
				
						} else if (levelNo == 11) {//Level:11 respectively
				
								if (TaskManager.noOfZombies >= 40  && flg2 == false) {
										IsTask2Completed = true;
										flg2 = true;
								}
				
						} else if (levelNo == 12) {//Level:12 respectively
				
								if (AllHumans.transform.childCount >= 2  && flg2 == false) {
										IsTask2Completed = true;
										flg2 = true;
								}
				
						} else if (levelNo == 13) {//Level:13 respectively
				
								if (InitialBombPower == PlayerPrefs.GetInt ("TotalBomb") && flg2 == false) {
										IsTask2Completed = true;
										flg2 = true;
								}
				
						} else if (levelNo == 14) {//Level:14 respectively
				
								if (InitialBombPower == PlayerPrefs.GetInt ("TotalBomb") && flg2 == false) {
										IsTask2Completed = true;
										flg2 = true;
								}
				
						} else if (levelNo == 15) {//Level:15 respectively
				
								if (TaskManager.noOfZombies >= 40 && flg2 == false) {
										IsTask2Completed = true;
										flg2 = true;
								}
				
						} else if (levelNo == 16) {//Level:16 respectively
				
								if (NoOfDogDead >= 20 && flg2 == false) {
										IsTask2Completed = true;
										flg2 = true;
								}
				
						} else if (levelNo == 18) {//Level:18 respectively
				
								// Same comparison as the bomb checks, but on the TotalFrizzier
								// count captured at Start.
								if (InitailFrizzierPower == PlayerPrefs.GetInt ("TotalFrizzier") && flg2 == false) {
										IsTask2Completed = true;
										flg2 = true;
								}
				
						} else if (levelNo == 19) {//Level:19 respectively
				
								if (InitialBombPower == PlayerPrefs.GetInt ("TotalBomb") && flg2 == false) {
										IsTask2Completed = true;
										flg2 = true;
								}
			
						} else if (levelNo == 20) {//Level:20 respectively
				
								// Level 20's task 2 needs exactly 3 children under Human_char at
								// the win. Level 17 uses the same test for its task 1.
								if (AllHumans.transform.childCount == 3  && flg2 == false) {
										IsTask2Completed = true;
										flg2 = true;
								}
						}
			
				}
		}

}
