/*
 * Drives one draggable bomb. A press that hits an object whose first child has this bomb's name
 * starts a drag, and the bomb follows the cursor inside a per-level box. On a frame after release
 * it blasts: it gathers zombies and their health objects in range, tells any human targeting one
 * of them, updates the static kill counters and the TextManager's TaskManager total, then destroys
 * them and itself after half a second. Clearing BombInstantiate.isBombDestroyed during the blast
 * is what lets the next bomb be spawned.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class BombBlast : MonoBehaviour {


		GameObject human1,human2,human3;

		bool _mouseState;
		GameObject target,task;
		public Vector3 screenSpace;
		public Vector3 offset;
		public GameObject bombParticle;
		public GameObject bombParticle_fire;
		public float zombieRange;

		 /// <summary>
		 /// True while armed; set false on release so Update detonates once on a later frame.
		 /// </summary>
		 bool droped=true;


	/// <summary>
	/// Fixed at 10 in Start; it is the radius for health and bar objects, separate from the
	/// inspector-set zombieRange.
	/// </summary>
	private float BarRange;

	AudioSource source;
	int levelNo;




	// Use this for initialization
	void Start () {

		source = GetComponent<AudioSource>();
		task = GameObject.Find("TextManager");
		BarRange = 10f;

		human1=GameObject.Find("Human1");
		human2=GameObject.Find("Human2");
		human3=GameObject.Find("Human3");

		// The active scene name must be a plain number such as 1, or int.Parse throws; level 1
		// gets a tighter drag box.
		levelNo=int.Parse(SceneManager.GetActiveScene().name);

	}
	
	// Update is called once per frame
	void Update () {

		// droped is false only after the release of a drag of this bomb. The next frame without a
		// press detonates once and re-arms the flag.
		if (!(Input.GetMouseButtonDown(0)) && !droped) {
						droped=true;
			DestroyZombie();
				}

		if (Input.GetMouseButtonDown(0)) {
						RaycastHit hitInfo;
						target = GetClickedObject (out hitInfo);

						if (target != null) {

								if (target.name == gameObject.name) {

										_mouseState = true;
										screenSpace = Camera.main.WorldToScreenPoint (target.transform.position);
										// Offset is the bomb position minus the cursor projected
										// at the bomb's screen depth, so the grab point is kept
										// and the bomb does not jump to the cursor.
										offset = target.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
								}
						}
				
				}//if
		
		
		if (Input.GetMouseButtonUp(0) && _mouseState)
		{
			_mouseState = false;
			droped=false;
		}

			if (_mouseState)
			{
			

			    Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
				
				Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;
			    // Height: any y at or below 0 becomes 1, and anything at or above 10 becomes 10; a
			    // y between 0 and 1 passes unchanged.
			    if(curPosition.y<=0){
					
					curPosition.y=1f;
				}

				if(curPosition.y>=10f){
					
					curPosition.y=10f;
				}

				// Level 1 limits x to -18..17 and z to -10..4; other levels use -18..27 and
				// -20..4. Example: a cursor at x=20, z=-15 on level 1 gives x=17, z=-10.
				if(levelNo==1)
				{
					//scope line
					if(curPosition.x<=-18){
						
						curPosition.x=-18f;
					}
					if(curPosition.x>=17){
						
						curPosition.x=17f;
					}

					//front line
					if(curPosition.z<=-10){
						
						curPosition.z=-10f;
					}
					if(curPosition.z>=4){	
						
						curPosition.z=4f;
					}

				}
				else
				{

					if(curPosition.x<=-18){
						
						curPosition.x=-18f;
					}
					if(curPosition.x>=27){
						
						curPosition.x=27f;
					}

					if(curPosition.z<=-20){
						
						curPosition.z=-20f;
					}
					if(curPosition.z>=4){	
						
						curPosition.z=4f;
					}
				}
				
				
				if (target!=null)
			    {
			    target.transform.position = curPosition;
			    }
			}//if

	}

	GameObject GetClickedObject(out RaycastHit hit)
	{
		GameObject target = null;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray.origin,
		                    ray.direction * 100, out hit))
		{
			// The dragged bomb is the first child of the hit collider's object; a hit object with
			// no children gives no target.
			if (hit.collider.transform.childCount > 0)
			target = hit.collider.transform.GetChild(0).gameObject;
		}
		if (target != null) {
			print (target.name);
		}
		return target;
	}




	// bomb blast effect calculated here
	public void DestroyZombie(){
		// The clip plays only when the sound key reads 0, which is also what GetInt returns when
		// the key was never saved.
		if (PlayerPrefs.GetInt ("sound") == 0) {
			source.Play ();
		}

		// Both effects appear at the bomb's x and z but at a fixed height of 1.
		GameObject bomb_go=Instantiate (bombParticle, new Vector3 (transform.position.x, 1f, transform.position.z), Quaternion.identity);
		GameObject bomb_fire=Instantiate (bombParticle_fire, new Vector3 (transform.position.x, 1f, transform.position.z), Quaternion.identity);
		Destroy (bomb_go, 3f);
		GameObject[] zombies=GameObject.FindGameObjectsWithTag("zombie");

		// Zombies, health and bar objects all go into one list; only the zombies count as kills.
		GameObject[] zombieHealth=GameObject.FindGameObjectsWithTag("zombieHealth");
		GameObject[] healthBar=GameObject.FindGameObjectsWithTag("healthBar");

		List<GameObject> zombie=new List<GameObject>();

		for(int i=0;i<zombies.Length;i++){

						// Distance is measured in full 3D from the bomb's current position, and
						// the range is inclusive.
						if (Vector3.Distance (zombies [i].transform.position, transform.position) <= zombieRange) {
								zombie.Add (zombies[i]);
						}
				}


		for(int i=0;i<zombieHealth.Length;i++){
			
			if(Vector3.Distance(zombieHealth[i].transform.position,transform.position)<=BarRange){
				zombie.Add(zombieHealth[i]);
			}
		}



		for(int i=0;i<healthBar.Length;i++){
			
			if(Vector3.Distance(healthBar[i].transform.position,transform.position)<=BarRange){
				zombie.Add(healthBar[i]);
			}
		}
		

		for(int i=0;i<zombie.Count;i++){

						if (zombie[i].tag == "zombie") TaskManager.noOfZombies++;
			print("name...."+zombie[i].gameObject.name);
				// Each human whose target is this object drops it.
				if (human1 != null && human1.GetComponent<HumanTarget> ().targetZombie != null) {
						// Matching is by object name, so a human whose target shares a name with a
						// blasted object is released through CheckTargetAfterBomb.
						if (zombie[i].gameObject.name == human1.GetComponent<HumanTarget> ().targetZombie.name) {
								print("111111");
								human1.GetComponent<HumanTarget>().CheckTargetAfterBomb(zombie[i].gameObject);
						}
				}
				if (human2 != null && human2.GetComponent<HumanTarget> ().targetZombie != null) {
						if (zombie[i].gameObject.name == human2.GetComponent<HumanTarget> ().targetZombie.name) {
								print("222222");
								human2.GetComponent<HumanTarget>().CheckTargetAfterBomb(zombie[i].gameObject);
						}
				}
				if (human3 != null && human3.GetComponent<HumanTarget> ().targetZombie != null) {
						if (zombie[i].gameObject.name == human3.GetComponent<HumanTarget> ().targetZombie.name) {
								print("33333");
								human3.GetComponent<HumanTarget>().CheckTargetAfterBomb(zombie[i].gameObject);
						}
				}
				
				// Prefab clones are typed by exact instance name. Each recognised type adds to its
				// kill counter and lowers totalZombieValue by 10, 20 or 30. A name outside the
				// list is still destroyed but changes neither.
				if(zombie[i].gameObject.name=="Patlu zombie(Clone)") {
					TaskCompletedScript.NoOfPatluDead++;
					task.GetComponent<TaskManager>().totalZombieValue-=10;
				}
				else if(zombie[i].gameObject.name=="female zombie(Clone)"){
						TaskCompletedScript.NoOfFemaleDead++;
						task.GetComponent<TaskManager>().totalZombieValue-=20;
				}
				else if(zombie[i].gameObject.name=="coatman zombie(Clone)"){
					TaskCompletedScript.NoOfCoatmanDead++;
					task.GetComponent<TaskManager>().totalZombieValue-=30;
				}
				else if(zombie[i].gameObject.name=="jumper(Clone)"){
					TaskCompletedScript.NoOfJumperDead++;
					task.GetComponent<TaskManager>().totalZombieValue-=30;
				}
				else if(zombie[i].gameObject.name=="skeleton zombie(Clone)"){
					TaskCompletedScript.NoOfSkeltonDaed++;
					task.GetComponent<TaskManager>().totalZombieValue-=30;
				}
			else if(zombie[i].gameObject.name=="dog zombie(Clone)"){
				TaskCompletedScript.NoOfDogDead++;
				task.GetComponent<TaskManager>().totalZombieValue-=30;
			}
			else if(zombie[i].gameObject.name=="boss zombie(Clone)"){
				TaskCompletedScript.NoOfBossDead++;
				task.GetComponent<TaskManager>().totalZombieValue-=30;
			}
				// Removal waits half a second, the same delay used for the bomb itself.
				Destroy(zombie[i].gameObject,0.5f);

				}//for close

					// Reopens spawning in BombInstantiate.OnMouseDown, which refuses while this
					// flag is true.
					BombInstantiate.isBombDestroyed = false;
					Destroy(gameObject,0.5f);


				}//FUNCTION close

		public void DestroyZombie(Vector3 Clone_pos){

		}//function close


	}//class close
