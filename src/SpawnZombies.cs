/*
 * Spawns waves of zombies at child points of this object while the level runs, choosing prefabs
 * from a list built from per-type quotas. Update starts a Zombies_spawn wave whenever isSpawn is
 * set and no pause, help, loss, win or tracking state blocks it. The wave draws count distinct
 * spawn indices, instantiates a random listed prefab at each, and sets isSpawn again after
 * waitTime seconds. Each spawn lowers its type's quota and drops the type from the list when the
 * quota runs out, while Update also repoints targetPoints slots once a human object is gone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Vuforia;



public class SpawnZombies : MonoBehaviour
{

	public GameObject ImageTarget;
    private GameObject TaskManager;
    private GameObject EmptyGmObj;
    private GameObject All_TargetPoints;
 
    public GameObject patlu, female, coatman,jumper,skeleton,dog,boss;
    GameObject human1, human2, human3;

    /// <summary>
    /// Update writes slots 0 to 4, so this array needs at least five entries.
    /// </summary>
    public Transform[] targetPoints;

    public Vector3[] FreeWalkerTargets;
    public static bool isSpawn;
    public static bool isSpawnFreeWalker;
    public float waitTime, ZombieSpeed, freeWalkerSpeed;
    /// <summary>
    /// count is how many indices each wave draws, from minValue up to but not including range.
    /// </summary>
    public int count, minValue, range, TypeOfZombie;
    /// <summary>
    /// Per-type quotas: a type is listed only when its number is not zero at Start, and each spawn
    /// of that type counts it down by one.
    /// </summary>
    public int Patlu_No, Female_No, Coatman_No,jumper_no,skeleton_no,dog_no,boss_no;
    int zombieNo;
    bool isPatlu, isFemale, isCoatman;
    List<GameObject> SelectZombieList = new List<GameObject>();

	
	void Awake()
    {

    }
    void Start()
    {
        isSpawn = true;
        isSpawnFreeWalker = true;
        isPatlu = true;
        isFemale = true;
        isCoatman = true;


        human1 = GameObject.Find("Human1");
        human2 = GameObject.Find("Human2");
        human3 = GameObject.Find("Human3");

        TaskManager = GameObject.Find("TextManager");
        All_TargetPoints = GameObject.Find("TargetPoints");

        // Each prefab joins the list once, so every listed type is equally likely to be drawn,
        // whatever its quota.
        if(Patlu_No!=0)
        {
            SelectZombieList.Add(patlu);
        }
        if (Female_No != 0)
        {
            SelectZombieList.Add(female);
        }
        if (Coatman_No != 0)
        {
            SelectZombieList.Add(coatman);
        }
        if (jumper_no != 0)
        {
            SelectZombieList.Add(jumper);
        }
        if (skeleton_no != 0)
        {
            SelectZombieList.Add(skeleton);
        }
        if (dog_no != 0)
        {
            SelectZombieList.Add(dog);
        }
        if (boss_no != 0)
        {
            SelectZombieList.Add(boss);
        }

        for (int i=0;i<SelectZombieList.Count;i++)
        {
            print(SelectZombieList[i].name);
        }
    }
    /// <summary>
    /// Matches on the "(Clone)" suffix Unity appends to instantiated names, so a prefab's name must
    /// match one of these strings for its quota to count down. Example: with Patlu_No = 2, patlu
    /// leaves the list after its second spawn.
    /// </summary>
    void SelectZombieInRatio(GameObject go)
    {
        if(go.name== "Patlu zombie(Clone)")
        {
            Patlu_No--;
            if(Patlu_No<=0)
            {
                SelectZombieList.Remove(patlu);
            }
        }
        if (go.name == "female zombie(Clone)")
        {
            Female_No--;
            if (Female_No <= 0)
            {
                SelectZombieList.Remove(female);
            }
        }
        if (go.name == "coatman zombie(Clone)")
        {
            Coatman_No--;
            if (Coatman_No <= 0)
            {
                SelectZombieList.Remove(coatman);
            }
        }
        if (go.name == "jumper(Clone)")
        {
            jumper_no--;
            if (jumper_no <= 0)
            {
                SelectZombieList.Remove(jumper);
            }
        }
        if (go.name == "skeleton zombie(Clone)")
        {
            skeleton_no--;
            if (skeleton_no <= 0)
            {
                SelectZombieList.Remove(skeleton);
            }
        }
        if (go.name == "dog zombie(Clone)")
        {
            dog_no--;
            if (dog_no <= 0)
            {
                SelectZombieList.Remove(dog);
            }
        }
        if (go.name == "boss zombie(Clone)")
        {
            boss_no--;
            if (boss_no <= 0)
            {
                SelectZombieList.Remove(boss);
            }
        }

    }
    IEnumerator Zombies_spawn()
    {

        int[] Spawn_index = generateRandomZombies(count, range);

       
        for (int i = 0; i < Spawn_index.Length; i++)
        {

            // The index range picks the facing and walk axis: 1 to 10 keep the default facing with
            // z step 0.1, 11 to 20 turn 180 with z step -0.08, 21 to 30 turn -90 with x step
            // -0.08, and 31 to 40 turn 90 with x step 0.08. Any other index spawns nothing.
            if (Spawn_index[i] >= 1 && Spawn_index[i] <= 10)
            {
                // The list can empty mid-wave as quotas run out, so it is checked again for each
                // index.
                if (SelectZombieList.Count > 0)
                {
                    GameObject zombie1 = Instantiate(SelectZombieList[Random.Range(0, SelectZombieList.Count)], transform.GetChild(Spawn_index[i]).position, Quaternion.identity);
                    SelectZombieInRatio(zombie1);
                    // With AR on, the zombie is parented to the image target so it moves with the
                    // tracked image.
                    if (PlayerPrefs.GetString("AR") == "ON")
                    { zombie1.transform.parent = ImageTarget.transform; }
                    zombie1.transform.GetChild(0).gameObject.SetActive(false);
                    zombie1.GetComponent<ZombieMove>().moveStraight_z_by = 0.1f;
                    zombie1.GetComponent<ZombieMove>().Steps = ZombieSpeed;
                    
                }
               

            }
            else if (Spawn_index[i] >= 11 && Spawn_index[i] <= 20)
            {
                if (SelectZombieList.Count > 0)
                { 
                    GameObject zombie2 = Instantiate(SelectZombieList[Random.Range(0, SelectZombieList.Count)], transform.GetChild(Spawn_index[i]).position, Quaternion.Euler(0, 180, 0));
                SelectZombieInRatio(zombie2);
                if (PlayerPrefs.GetString("AR") == "ON")
                { zombie2.transform.parent = ImageTarget.transform; }
                zombie2.transform.GetChild(0).gameObject.SetActive(false);
                zombie2.GetComponent<ZombieMove>().moveStraight_z_by = -0.08f;
                zombie2.GetComponent<ZombieMove>().Steps = ZombieSpeed;
            }
                
            } 

            if (Spawn_index[i] >= 21 && Spawn_index[i] <= 30)
            {
                if (SelectZombieList.Count > 0)
                {
                    GameObject zombie3 = Instantiate(SelectZombieList[Random.Range(0, SelectZombieList.Count)], transform.GetChild(Spawn_index[i]).position, Quaternion.Euler(0, -90, 0));
                SelectZombieInRatio(zombie3);
                print(Spawn_index[i] + "....." + zombie3.gameObject.name);
                if (PlayerPrefs.GetString("AR") == "ON")
                { zombie3.transform.parent = ImageTarget.transform; }
                zombie3.transform.GetChild(0).gameObject.SetActive(false);
                zombie3.GetComponent<ZombieMove>().moveStraight_x_by = -0.08f;
                zombie3.GetComponent<ZombieMove>().Steps = ZombieSpeed;
            }
                
            }
            else if (Spawn_index[i] >= 31 && Spawn_index[i] <= 40)
            {
                if (SelectZombieList.Count > 0)
                {
                    GameObject zombie4 = Instantiate(SelectZombieList[Random.Range(0, SelectZombieList.Count)], transform.GetChild(Spawn_index[i]).position, Quaternion.Euler(0, 90, 0));
                SelectZombieInRatio(zombie4);
                print(Spawn_index[i] + "....." + zombie4.gameObject.name);
                if (PlayerPrefs.GetString("AR") == "ON")
                { zombie4.transform.parent = ImageTarget.transform; }
                zombie4.transform.GetChild(0).gameObject.SetActive(false);
                zombie4.GetComponent<ZombieMove>().moveStraight_x_by = 0.08f;
                zombie4.GetComponent<ZombieMove>().Steps = ZombieSpeed;
            }
              
            }
        }
        // The next wave can start only after this delay, because Update cleared isSpawn when it
        // started this wave.
        yield return new WaitForSeconds(waitTime);
        isSpawn = true;
    }
    /// <summary>
    /// Sets isSpawnFreeWalker again two seconds after Update clears it.
    /// </summary>
    IEnumerator spawn_FreeWlakers()
    {
        yield return new WaitForSeconds(2f);
        
        isSpawnFreeWalker = true;
       
    }
    void Update()
    {
        if (isSpawn && PauseScript._isPaused == false && LoaderHelpScript._isHandHelp==false && TargetColliderReached.ReachedTarget == false && DefaultTrackableEventHandlerLevel.IsInActivelevels == false && MoveTrain.IsTrainCollided == false && TaskManager.GetComponent<TaskManager>().IsWinner == false && TaskManager.GetComponent<TaskManager>().isFailed == false && TaskManager.GetComponent<TaskManager>().isStartGame==true && TaskManager.GetComponent<TaskManager>()._isWaitForHelp==false)
        {
            if (SelectZombieList.Count>0)
            {
               StartCoroutine(Zombies_spawn());
            }
            // isSpawn is cleared even when the list is empty; no coroutine then runs to set it
            // again, so spawning stops for the rest of the level.
            isSpawn = false;
        }


       
            if (isSpawnFreeWalker && TargetColliderReached.ReachedTarget == false && DefaultTrackableEventHandlerLevel.IsInActivelevels == false && MoveTrain.IsTrainCollided == false && TaskManager.GetComponent<TaskManager>().IsWinner == false && TaskManager.GetComponent<TaskManager>().isStartGame == true)
            {
                StartCoroutine(spawn_FreeWlakers());
                isSpawnFreeWalker = false;
            }
        
        // A destroyed GameObject compares equal to null in Unity, so when a human is gone its
        // slots are repointed at the first remaining TargetPoints child. human1 feeds slots 0 and
        // 3, human2 feeds slot 1, and human3 feeds slots 2 and 4.
        if (human1==null && All_TargetPoints.transform.childCount>0)
        {
            targetPoints[0] = All_TargetPoints.transform.GetChild(0).gameObject.transform;
            targetPoints[3] = All_TargetPoints.transform.GetChild(0).gameObject.transform;
        }
        if (human2 == null && All_TargetPoints.transform.childCount > 0)
        {
            targetPoints[1] = All_TargetPoints.transform.GetChild(0).gameObject.transform;
        }
        if (human3 == null && All_TargetPoints.transform.childCount > 0)
        {
            targetPoints[2] = All_TargetPoints.transform.GetChild(0).gameObject.transform;
            targetPoints[4] = All_TargetPoints.transform.GetChild(0).gameObject.transform;
        }
    }
    /// <summary>
    /// Fills count slots with distinct values from Random.Range(minValue, range), whose upper bound
    /// is exclusive. On a repeat it redraws and sets j to -1, so the scan restarts at 0. The array
    /// starts zeroed and the scan includes slot i, so 0 is never accepted, and count must not
    /// exceed the nonzero values in the range or the loop never ends. Example: minValue 1, range 41
    /// and count 3 might give 7, 25, 33.
    /// </summary>
    private int[] generateRandomZombies(int count, int range)
    {
        int[] intArray = new int[count];
        for (int i = 0; i < count; i++)
        {
            int randomIndex = Random.Range(minValue, range);
            for (int j = 0; j <= i; j++)
            {
                if (randomIndex == intArray[j])
                {
                    randomIndex = Random.Range(minValue, range);
                    j = -1;
                }
            }
            intArray[i] = randomIndex;
        }
        return intArray;
    }
}
