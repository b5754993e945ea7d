using UnityEngine;

/// <summary>
/// Endless mode: the run is lost once a zombie reaches this object's collider.
/// </summary>
public class TargetPoint : MonoBehaviour {

	public bool isfailed;

	void OnTriggerEnter(Collider col){
		if (col.tag == "zombie") {
			isfailed = true;
		}
	}
}
