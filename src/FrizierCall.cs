/*
 * Lets the player drag a freezer object. Once it is let go, it freezes every zombie within
 * zombieRange for four seconds and then removes itself. Update starts a drag when a click ray hits
 * a collider whose first child has this object's name. It moves that child with the pointer inside
 * bounds that depend on the level number, and on release it clears droped so the next frame calls
 * DestroyZombie. DestroyZombie stops each nearby zombie's ZombieMove, makes its Rigidbody
 * kinematic and puts its Animator into playback. DefrizzeAll then undoes that, destroys the freeze
 * particle and clears FrizierInstantiate.isFrizzierDestroyed so another freezer can be spawned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FrizierCall : MonoBehaviour
{
    bool _mouseState;
    /// <summary>
    /// Set once the freeze starts, so the release check in Update cannot trigger a second freeze.
    /// </summary>
    bool _isDefreeze;
    GameObject target;
    GameObject _particleEffect1;
    List<GameObject> toDestroy = new List<GameObject>();
    /// <summary>
    /// Starts true so nothing fires before the first drag. A release sets it false, and the next
    /// frame sets it back and freezes.
    /// </summary>
    bool droped = true;
    public Vector3 screenSpace;
    public Vector3 offset;
    public GameObject FrizzierParticle;
    public GameObject FreezeParticle;
    public float zombieRange;
    int levelNo;
    AudioSource source;
    void Start()
    {
        source= GetComponent<AudioSource> ();
        _isDefreeze = false;
        // The active scene name must be an integer such as "1", or int.Parse throws in Start.
        levelNo = int.Parse(SceneManager.GetActiveScene().name);
    }
    void Update()
    {


        // GetMouseButtonDown is true only on the press frame, so this triggers on the first frame
        // after the release of a drag of this object, which set droped to false.
        if (Input.GetMouseButtonDown(0) == false && droped == false && _isDefreeze == false)
        {
            droped = true;
            DestroyZombie();
        }
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            target = GetClickedObject(out hit);
            
            if (target != null)
            {
                if (target.name == this.gameObject.name)
                {
                    _mouseState = true;
                    // The object's screen depth is kept so the pointer can be projected back onto
                    // the same depth while dragging. The offset keeps the grab point from snapping
                    // to the object's centre.
                    screenSpace = Camera.main.WorldToScreenPoint(target.transform.position);
                    offset = target.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
                }
            }

        }
        if (Input.GetMouseButtonUp(0) && _mouseState)
        {
            _mouseState = false;
            droped = false;
		

        }
        if (_mouseState)
        {
            // keep track of the mouse position
            var curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);

            // convert the screen mouse position to world point and adjust with offset
            var curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;

            // update the position of the object in the world
            if (curPosition.y <= 0)
            {
                // A y of 0 or below jumps to 0.2 rather than 0, and anything above 10 is held at
                // 10.
                curPosition.y = 0.2f;
            }
            if (curPosition.y >= 10)
            {
                curPosition.y = 10;
            }
            // Level 1 confines x to -18..17 and z to -10..4, while other levels use x -15..30 and
            // z -20..4. For example, a pointer at x 35 on level 2 leaves the object at x 30.
            if (levelNo == 1)
            {
                if (curPosition.x <= -18)
                {
                    curPosition.x = -18;
                }
                if (curPosition.x >= 17)
                {
                    curPosition.x = 17;
                }
                if (curPosition.z <= -10)
                {
                    curPosition.z = -10;
                }
                if (curPosition.z >= 4)
                {
                    curPosition.z = 4;
                }
            }
            else
            {
                if (curPosition.x <= -15)
                {
                    curPosition.x = -15;
                }
                if (curPosition.x >= 30)
                {
                    curPosition.x = 30;
                }
                if (curPosition.z <= -20)
                {
                    curPosition.z = -20;
                }
                if (curPosition.z >= 4)
                {
                    curPosition.z = 4;
                }
            }
            if (target != null)
            {
                target.transform.position = curPosition;
            }

        }
    }
    GameObject GetClickedObject(out RaycastHit hit)
    {
        GameObject target = null;


        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);



        if (Physics.Raycast(ray.origin, ray.direction * 100, out hit))
        {
            // Returns the hit collider's first child rather than the collider's own object. It
            // returns null when the ray hits nothing or hits a collider without children.
            if (hit.collider.transform.childCount > 0)
            {
                target = hit.collider.transform.GetChild(0).gameObject;
            }
        }
        return target;
    }
    /// <summary>
    /// Same freeze as the parameterless DestroyZombie, but it spawns FrizzierParticle instead, and
    /// clone_pos is not read.
    /// </summary>
    public void DestroyZombie(Vector3 clone_pos)
    {
        GameObject _particleEffect = Instantiate(FrizzierParticle, this.transform.position, Quaternion.identity);
        GameObject[] _zombiesArray = GameObject.FindGameObjectsWithTag("zombie");
        for (int i = 0; i < _zombiesArray.Length; i++)
        {
            if (Vector3.Distance(_zombiesArray[i].transform.position, this.transform.position) <= zombieRange)
            {
                toDestroy.Add(_zombiesArray[i]);
            }
        }
        for (int j = 0; j < toDestroy.Count; j++)
        {
           
            print(toDestroy[j].name);
         
            
            
            toDestroy[j].GetComponent<ZombieMove>().enabled = false;
            toDestroy[j].GetComponent<Rigidbody>().isKinematic = true;
            toDestroy[j].GetComponent<Animator>().StartPlayback();

        }
        StartCoroutine(DefrizzeAll());

    }
    IEnumerator DefrizzeAll()
    {
        _isDefreeze = true;
        // Hides the freezer's visible mesh at once, while the object itself stays alive through
        // the four-second wait that this coroutine needs.
        this.gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
        yield return new WaitForSeconds(4.0f);
        for (int o = 0; o < toDestroy.Count; o++)
        {
            // Zombies destroyed during the freeze are skipped.
            if (toDestroy[o] != null)
            {
                toDestroy[o].GetComponent<ZombieMove>().enabled = true;
                toDestroy[o].GetComponent<Rigidbody>().isKinematic = false;
                toDestroy[o].GetComponent<Animator>().StopPlayback();

            }

        }
        Destroy(_particleEffect1);
        FrizierInstantiate.isFrizzierDestroyed = false;
        Destroy(this.gameObject, 0.1f);
    }

    public void DestroyZombie()
    {
        // Stored in a field so DefrizzeAll can destroy it after the freeze.
        _particleEffect1 = Instantiate(FreezeParticle, this.transform.position, Quaternion.identity);
        GameObject[] _zombiesArray = GameObject.FindGameObjectsWithTag("zombie");
        for (int i = 0; i < _zombiesArray.Length; i++)
        {
            if (Vector3.Distance(_zombiesArray[i].transform.position, this.transform.position) <= zombieRange)
            {
                toDestroy.Add(_zombiesArray[i]);
            }
        }
        for (int j = 0; j < toDestroy.Count; j++)
        {
            if (toDestroy[j] != null)
            {
                print(toDestroy[j].name);
                toDestroy[j].GetComponent<ZombieMove>().enabled = false;
                toDestroy[j].GetComponent<Rigidbody>().isKinematic = true;
                // StartPlayback switches the Animator into playback mode, so the zombie's
                // animation stops advancing while it is frozen.
                toDestroy[j].GetComponent<Animator>().StartPlayback();
            }
        }
        StartCoroutine(DefrizzeAll());

    }


}
