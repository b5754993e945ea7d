using UnityEngine;

public class EqualPerScript : MonoBehaviour {

	// ______________ after completing 20 levels showPopup_______

	// Use this for initialization
	void Start () {
	
	}

	
	// Update is called once per frame
	void Update () {
	
	}

	public void ClickGo_EqualPerReward(){

	}

}
