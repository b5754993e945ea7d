/*
 * A button handler spawns the Bomb prefab at this object's position while bombValue stays above
 * zero.
 */
using UnityEngine;

public class BombClick : MonoBehaviour {

	public GameObject Bomb;

	public int bombValue;

	// Use this for initialization
	void Start () {
	
	}


	public void Bomb_BtnClick(){

		if (bombValue > 0) {
						bombValue--;
						Instantiate (Bomb, transform.position, Quaternion.identity);

				}



	}
}
