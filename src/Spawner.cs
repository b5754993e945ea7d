using UnityEngine;

/// <summary>
/// Holds tuning values only; Start and Update do nothing.
/// </summary>
public class Spawner : MonoBehaviour {

    public float timer;
    public int newtarget;
	public float speed;


    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	}
}
