using UnityEngine;

public class RotateBehaviour : MonoBehaviour {

	public Vector3 RotationAmount;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Scaling by deltaTime makes RotationAmount degrees per second, whatever the frame rate.
		transform.Rotate(RotationAmount*Time.deltaTime);	
	}
}
