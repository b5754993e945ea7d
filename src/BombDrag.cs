/*
 * A simpler drag-and-drop bomb. Pressing on a collider whose own object shares this bomb's name
 * starts a drag, and the bomb follows the cursor with its height kept at 2 or more. On the first
 * frame without a press after release, it spawns its effect, destroys every zombie-tagged object
 * within zombieRange at once, and destroys itself. It keeps no score and notifies nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class BombDrag : MonoBehaviour {
		
		bool _mouseState;
		GameObject target;
		public Vector3 screenSpace;
		public Vector3 offset;
		public GameObject bombParticle;
		public float zombieRange;
		bool droped=true;
	
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {

				// The release of a drag of this bomb clears droped; the next frame without a press blasts
				// once and re-arms.
				if (!(Input.GetMouseButtonDown(0)) && !droped) {
						droped=true;
						DestroyZombie ();
				}
			
			if (Input.GetMouseButtonDown(0)) {

				RaycastHit hitInfo;
				target = GetClickedObject (out hitInfo);
				if (target != null) {
						if (target.name == gameObject.name) {

									_mouseState = true;
		    						screenSpace = Camera.main.WorldToScreenPoint (target.transform.position);
				
				                    // Offsetting from the cursor's world point at the bomb's
				                    // screen depth keeps the grab point fixed during the drag.
				                    offset = target.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
							}
					}
		
		
		
			}//if
		
		
				if (Input.GetMouseButtonUp (0) && _mouseState) {
								_mouseState = false;
				   				 droped=false;
				}

				if(_mouseState){
							Vector3 curScreenSpace = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
							
							Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenSpace) + offset;
							// Only a floor is applied: a y below 2 becomes 2, with no limits on x
							// or z.
							if (curPosition.y <= 2) {
									
									curPosition.y = 2f;
							}
							target.transform.position = curPosition;
				}
		}
		
		GameObject GetClickedObject(out RaycastHit hit)
		{
				
				GameObject target = null;
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				
				if (Physics.Raycast(ray.origin,
				                    ray.direction * 10, out hit)) 
				{	
				// Unlike BombBlast, the candidate is the hit collider's own object, not its first
				// child.
				target = hit.collider.gameObject;
						
				}
				return target;
		}



		
		void DestroyZombie(){
			GameObject bomb_go=Instantiate (bombParticle, transform.position, Quaternion.identity);
				
				Destroy (bomb_go, 3f);


			GameObject[] zombie=GameObject.FindGameObjectsWithTag("zombie");
			
			List<GameObject> temp=new List<GameObject>();
			
			for(int i=0;i<zombie.Length;i++){
				
				if(Vector3.Distance(zombie[i].transform.position,transform.position)<=zombieRange){
					
					temp.Add(zombie[i]);
					
				}//if
				
				
				
			}//for
			
			
			for(int i=0;i<temp.Count;i++){
				
				Destroy(temp[i]);
				
			}//for



			Destroy(gameObject);

		}



}
