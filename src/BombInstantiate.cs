/*
 * Bomb spawner and counter. The first run seeds 5 bombs into PlayerPrefs, and a click spends one
 * and spawns a bomb as this object's child. The static isBombDestroyed flag, set here and cleared
 * by BombBlast, allows only one live bomb at a time.
 */
using UnityEngine;

public class BombInstantiate : MonoBehaviour {

		public GameObject Bomb;
		GameObject Task_manager;
		public static bool isBombDestroyed;

		int availableBomb;

		TextMesh BombCountLabel;
	
	// Use this for initialization
	void Start () {

				isBombDestroyed = false;
				Task_manager=GameObject.Find("TextManager");

				BombCountLabel=GameObject.Find("Bomb_CountMesh").GetComponent<TextMesh>();


			// Initial_ToTalBomb records that the starting stock was written; later runs read
			// TotalBomb instead.
			if (PlayerPrefs.GetInt ("Initial_ToTalBomb") == 0) {
					availableBomb=5;
					PlayerPrefs.SetInt ("TotalBomb",availableBomb);
					BombCountLabel.text=availableBomb.ToString();
					PlayerPrefs.SetInt("Initial_ToTalBomb",1);
				}
				else{
					availableBomb=PlayerPrefs.GetInt("TotalBomb");
					BombCountLabel.text=availableBomb.ToString();
				}

		}

		public void OnMouseDown(){

				// All of these must hold: bombs left, bombpower above 1, no live bomb,
				// IsInActivelevels false, and a started game that has neither failed nor been won.
				if (availableBomb > 0 && PlayerPrefs.GetInt ("bombpower")>1 && !isBombDestroyed && !Vuforia.DefaultTrackableEventHandlerLevel.IsInActivelevels && Task_manager.GetComponent<TaskManager> ().isStartGame && !Task_manager.GetComponent<TaskManager> ().isFailed && !Task_manager.GetComponent<TaskManager> ().IsWinner) {
						availableBomb--;
						PlayerPrefs.SetInt ("TotalBomb", availableBomb);
						availableBomb = PlayerPrefs.GetInt ("TotalBomb");
						BombCountLabel.text = availableBomb.ToString();
						GameObject prefab_go = Instantiate (Bomb, transform.position, Quaternion.Euler (0, 180, 0));
						prefab_go.transform.parent = gameObject.transform;
						isBombDestroyed = true;
				} else {
						Debug.Log("Buy from shop");
				}
		}

	void Update(){

		 // The label is reread every frame, so stock changed elsewhere, such as by chest rewards,
		 // shows here.
		 BombCountLabel.text = PlayerPrefs.GetInt ("TotalBomb").ToString();


	}
	
	
}
