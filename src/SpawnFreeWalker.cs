using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component does nothing at run time.
/// </summary>
public class SpawnFreeWalker : MonoBehaviour
{

	void Start ()
    {
       
    }
	
	// Update is called once per frame
	void Update ()
    {
       
    }
}
