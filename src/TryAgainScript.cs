using UnityEngine;

/// <summary>
/// Empty behaviour; attaching it adds no logic to its object.
/// </summary>
public class TryAgainScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
