using UnityEngine;

/// <summary>
/// On the train prefabs that SpawnTrain sends: drives the train along its forward direction, kills
/// the zombies it touches and crashes into another train.
/// </summary>
public class MoveTrain : MonoBehaviour {

	public float speed;
	public float fieldSize = 60f;
	public static bool IsTrainCollided;
	public static bool _isBloodOnScreen;
	GameObject task;
	UISprite BloodOnScreenImage;

	// Use this for initialization
	void Start () {
		task = GameObject.Find ("TextManager");
		BloodOnScreenImage = GameObject.Find ("BloodOnScreen").GetComponent<UISprite> ();
	}

	// Update is called once per frame
	void Update () {
		// Trains hold like everything else while the game is paused, won or lost.
		if (!PauseScript._isPaused && !IsTrainCollided && !TargetColliderReached.ReachedTarget && !task.GetComponent<TaskManager> ().IsWinner && !task.GetComponent<TaskManager> ().isFailed) {
			transform.position += transform.forward * speed * Time.deltaTime;
		}
		// Gone once it has left the field.
		if (Mathf.Abs (transform.position.x) > fieldSize || Mathf.Abs (transform.position.z) > fieldSize) {
			Destroy (gameObject);
		}
	}

	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "zombie") {
			// Counted as FireTrainCollider counts a kill.
			TaskManager.noOfZombies++;
			if (col.gameObject.name == "Patlu zombie(Clone)") {
				TaskCompletedScript.NoOfPatluDead++;
				task.GetComponent<TaskManager> ().totalZombieValue -= 10f;
			} else if (col.gameObject.name == "female zombie(Clone)") {
				TaskCompletedScript.NoOfFemaleDead++;
				task.GetComponent<TaskManager> ().totalZombieValue -= 20f;
			} else if (col.gameObject.name == "coatman zombie(Clone)") {
				TaskCompletedScript.NoOfCoatmanDead++;
				task.GetComponent<TaskManager> ().totalZombieValue -= 30f;
			} else if (col.gameObject.name == "jumper(Clone)") {
				TaskCompletedScript.NoOfJumperDead++;
				task.GetComponent<TaskManager> ().totalZombieValue -= 30f;
			} else if (col.gameObject.name == "skeleton zombie(Clone)") {
				TaskCompletedScript.NoOfSkeltonDaed++;
				task.GetComponent<TaskManager> ().totalZombieValue -= 30f;
			} else if (col.gameObject.name == "dog zombie(Clone)") {
				TaskCompletedScript.NoOfDogDead++;
				task.GetComponent<TaskManager> ().totalZombieValue -= 30f;
			} else if (col.gameObject.name == "boss zombie(Clone)") {
				TaskCompletedScript.NoOfBossDead++;
				task.GetComponent<TaskManager> ().totalZombieValue -= 30f;
			}
			// As BombBlast does, a defender fighting this zombie lets it go and picks the next one.
			foreach (string human in new[] { "Human1", "Human2", "Human3" }) {
				if (GameObject.Find (human) != null) {
					GameObject.Find (human).GetComponent<HumanTarget> ().CheckTargetAfterBomb (col.gameObject);
				}
			}
			Destroy (col.gameObject);
			// SpawnTrain hides the blood again half a second later.
			BloodOnScreenImage.enabled = true;
			_isBloodOnScreen = true;
		} else if (col.gameObject.GetComponent<MoveTrain> () != null && !IsTrainCollided) {
			// Both trains get the event; the crash is counted once.
			IsTrainCollided = true;
			SpawnTrain.NoOfTrainCrashed++;
		}
	}
}
