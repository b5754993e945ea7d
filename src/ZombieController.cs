using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ZombieController : MonoBehaviour {

    public GameObject[] zombie;
    GameObject ARtargetobj;
    public Vector3 spawnValues;
    bool isSpawnBlocked;
    public float startWait;
    public float interval;
    /// <summary>
    /// Static, so the count is shared by all instances and outlives the scene unless reset
    /// elsewhere.
    /// </summary>
    public static int allCharacterCount;
    GameObject ARZombieGen;

    private int maxAvailableZombie = 1;

    // Use this for initialization
    IEnumerator Start () {
        ARtargetobj = GameObject.Find("ARTarget");
        isSpawnBlocked = true;
        yield return new WaitForSeconds(startWait);
        isSpawnBlocked = false;
        ARZombieGen = GameObject.Find("ARZombieGen");
    }
	
	// Update is called once per frame
	void Update () {
        // Spawns only when not paused, not failed and not in the active Endless state. isSpawnBlocked
        // stays set from the start of a wave until it ends.
        if (isSpawnBlocked==false && PauseEndlesswithoutAR._isPaused_E==false && ARtargetobj.GetComponent<ARTargetPoint>().isfailed == false && Vuforia.DefaultTrackableEventHandlerEndless.IsInActiveEndless == false)
        {
            if (isSpawnBlocked == false)
            {
                StartCoroutine(SpawnWaves()); 
                isSpawnBlocked = true; 
            }
        }
    }
    IEnumerator SpawnWaves()
    {
        // One zombie per wave, then a wait of interval before isSpawnBlocked is released.
        for (int i = 0; i < 1; i++)
        {
            // Integer Random.Range excludes its max, so any child can be chosen.
            int index = Random.Range(0, transform.childCount);
            Vector3 spawnPosition = new Vector3(this.transform.GetChild(index).position.x, spawnValues.y - 3, this.transform.GetChild(index).position.z);
            GameObject toInstantiate = GetTargetZombie();
            GameObject newzombie = Instantiate(toInstantiate, spawnPosition, Quaternion.Euler(0, 180, 0));
            newzombie.transform.parent = ARZombieGen.transform;
            allCharacterCount++;
            yield return new WaitForSeconds(interval);

        }
        isSpawnBlocked = false;
    }

    GameObject GetTargetZombie(){
        // More prefab types unlock as total spawns grow, e.g. 30 spawns uses zombie[0..2]. The
        // zombie array needs at least six entries.
        if (allCharacterCount > 70)
        {
            maxAvailableZombie = 6;
        }
        else if (allCharacterCount > 55)
        {
            maxAvailableZombie = 5;
        }
        else if (allCharacterCount > 40)
        {
            maxAvailableZombie = 4;
        }
        else if (allCharacterCount > 25)
        {
            maxAvailableZombie = 3;
        }
        else if (allCharacterCount > 10)
        {
            maxAvailableZombie = 2;
        }

        List<GameObject> zombieS = new List<GameObject>();
        for (int i = 0; i < maxAvailableZombie; i++)
        {
            zombieS.Add(zombie[i]);
        }
        return zombieS[Random.Range(0, zombieS.Count)];
    }
}
