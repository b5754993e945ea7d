/*
 * Records a loss when a collider tagged "zombie" enters this trigger. While that or a train
 * collision holds without a win, it fires the fail animator's "faildown" trigger every frame.
 */
using UnityEngine;

public class TargetColliderReached : MonoBehaviour {

    public GameObject levelFail;
    GameObject TaskManager;
    public static bool ReachedTarget;
	// Use this for initialization
	void Start ()
    {
        // Both shared statics are cleared so a reloaded level starts with no loss recorded.
        ReachedTarget = false;
        MoveTrain.IsTrainCollided = false;
        TaskManager = GameObject.Find("TextManager");
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (ReachedTarget || MoveTrain.IsTrainCollided == true)
        {
            if(TaskManager.GetComponent<TaskManager>().IsWinner==false)
            {
                levelFail.GetComponent<Animator>().SetTrigger("faildown");
            }
        }
	}

   private void OnTriggerEnter(Collider col)
    {
        if(col.tag=="zombie")
        {
            ReachedTarget = true;
        }
    }
}
