/*
 * Plays a timed particle effect when this object is clicked, counting down a hit budget and a
 * displayed charge counter.
 */
using UnityEngine;

public class FireController : MonoBehaviour {

	GameObject targetFire;
	public GameObject bombParticle;
	public float activeTime;
	public int fireLife;
	private int availableCurrunt = 3;
	private bool droped = true;
	public TextMesh count;


	void Awake(){
		bombParticle.SetActive(false);
	}
	void Start(){
		SetText();
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			targetFire = GetClickedObject(out hit);
			// Matches by name, not reference, so any clicked object with this name triggers it;
			// clicks stop once fireLife reaches 0.
			if(targetFire != null && targetFire.name == gameObject.name && fireLife > 0)
			{
				OnClick();
			}


		}
	}


	void OnClick(){
		fireLife--;
	
		// The counter stops at 0 while fireLife may still allow clicks, so the particle can still
		// play.
		if(availableCurrunt > 0) {
			availableCurrunt--;
			SetText();
		}


		bombParticle.SetActive (true);
		// Invoke finds the method by its name string, so renaming DesableElec stops the effect
		// from hiding.
		Invoke ("DesableElec", activeTime);
	}

	void DesableElec(){
		bombParticle.SetActive (false);
	}

	GameObject GetClickedObject(out RaycastHit hit)
	{
		GameObject target = null;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// No distance is given, so the ray is unbounded; scaling the direction by 10 does not
		// change its reach.
		if (Physics.Raycast(ray.origin, ray.direction * 10, out hit))
		{
			target = hit.collider.gameObject;
		}
		return target;
	}

	void SetText(){
		count.text = availableCurrunt.ToString ();
	}
}
