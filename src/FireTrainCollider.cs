/*
 * Kills zombies that enter this object's trigger collider. The collider stays off for the first
 * two seconds after Start. After that, each object tagged "zombie" that enters is counted in
 * TaskManager and in a per-type counter on TaskCompletedScript, and it lowers the TaskManager's
 * totalZombieValue. It then gets a fire particle attached and is destroyed one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FireTrainCollider : MonoBehaviour {
	GameObject task;

	public GameObject fireTouchParticle;

	void Start () {
		task = GameObject.Find ("TextManager");
		GetComponent<BoxCollider>().enabled=false;
		StartCoroutine (WaitForSomeTime ());
	}
	
	// Update is called once per frame
	void Update () {
	}
	IEnumerator WaitForSomeTime(){
		yield return new WaitForSeconds (2f);
		GetComponent<BoxCollider>().enabled=true;
	}
	void OnTriggerEnter(Collider c){
		   
    	if(c.gameObject.tag == "zombie"){

    		TaskManager.noOfZombies++;
    		// Unity appends "(Clone)" to instantiated objects, so these names match only spawned
    		// prefab instances. A zombie with any other name is still counted in noOfZombies and
    		// destroyed, but it changes no per-type counter and no value.
    		if(c.gameObject.name == "Patlu zombie(Clone)")
			{
				TaskCompletedScript.NoOfPatluDead++;
				task.GetComponent<TaskManager>().totalZombieValue -=10f;
			}
			else if(c.gameObject.name == "female zombie(Clone)")
			{
				TaskCompletedScript.NoOfFemaleDead++;
				task.GetComponent<TaskManager>().totalZombieValue -=20f;
			}
			else if(c.gameObject.name == "coatman zombie(Clone)")
			{	
				TaskCompletedScript.NoOfCoatmanDead++;
				task.GetComponent<TaskManager>().totalZombieValue -=30f;
			}

			else if(c.gameObject.name == "jumper(Clone)")
			{	
				TaskCompletedScript.NoOfJumperDead++;
				task.GetComponent<TaskManager>().totalZombieValue -=30f;
			}
			else if(c.gameObject.name == "skeleton zombie(Clone)")
			{	
				TaskCompletedScript.NoOfSkeltonDaed++;
				task.GetComponent<TaskManager>().totalZombieValue -=30f;
			}
			else if(c.gameObject.name == "dog zombie(Clone)")
			{	
				TaskCompletedScript.NoOfDogDead++;
				task.GetComponent<TaskManager>().totalZombieValue -=30f;
			}
			else if(c.gameObject.name == "boss zombie(Clone)")
			{	
				TaskCompletedScript.NoOfBossDead++;
				task.GetComponent<TaskManager>().totalZombieValue -=30f; 
			}
			
    		GameObject finishParticle=Instantiate(fireTouchParticle,c.transform.position,Quaternion.identity);
    		// Parenting the particle to the zombie makes it follow the zombie during the
    		// one-second delay.
    		finishParticle.transform.SetParent(c.gameObject.transform);
    		Destroy(c.gameObject,1.0f);
    		Destroy(finishParticle,1.0f);
    	}
         
     }
}
