/*
 * Drives one defender that shoots at zombies bumping into it. OnCollisionEnter queues each zombie
 * in a list picked by the defender's object name. Update takes the oldest live zombie in that list
 * as the target, and NewTargetAdd reads its type from the clone name and caches its health bar.
 * Each HumanHitCount call counts one hit; at the type's threshold it kills the zombie, lowers the
 * TaskManager total and frees the target. Freeing a target sets isOnce false, so the next Update
 * fires the idle trigger, and CheckTargetAfterBomb frees a bombed target the same way.
 */
using UnityEngine;
using System.Collections.Generic;

public class HumanTarget : MonoBehaviour
{
    
    //Human target...
    public GameObject targetZombie;
    private GameObject totalZombieHealth;
    /// <summary>
    /// Holds the object named "TextManager". Its TaskManager component supplies isFailed and the
    /// totalZombieValue that this script lowers on each kill.
    /// </summary>
    private GameObject _TaskManager;
    private GameObject cube;
    
    //Zombie Health Bars...
    
    private GameObject zombiehealthbar_patlu;
    /// <summary>
    /// Like zombiehealthbar_patlu above, each zombiehealthbar_ field holds the inner strip (child 0
    /// of child 0 of the zombie) and each bar_ field holds the bar itself (child 0), both set by
    /// NewTargetAdd. Only the pair matching zombie_No is touched, and both are destroyed on the
    /// kill.
    /// </summary>
    private GameObject zombiehealthbar_female;
    private GameObject zombiehealthbar_coatman;
    private GameObject bar_patlu;
    private GameObject bar_female;
    private GameObject bar_coatman;
    private GameObject zombiehealthbar_jumper;
    private GameObject zombiehealthbar_skeleton;
    private GameObject zombiehealthbar_dog;
    private GameObject zombiehealthbar_boss;
    private GameObject bar_dog;
    private GameObject bar_boss;
    private GameObject bar_jumper;
    private GameObject bar_skeleton;

    //Effects...
    public GameObject afterHumanDeadParticle;
    /// <summary>
    /// Spawned at the target on every counted hit and destroyed 2 seconds later.
    /// </summary>
    public GameObject bloodeffect;
    
    private Transform originalTransform;

    //Animation...
    private Animator targetZombieAnim;
    /// <summary>
    /// This defender's Animator. It receives "humanhit" when a target is taken and "humanidle"
    /// after a target is cleared or the task fails.
    /// </summary>
    private Animator HumanAnim;

    private UILabel totalZombievalueLabel;
    private UILabel zombiePercentage;

    //Hits needed for kill...
    private int patluHit;
    /// <summary>
    /// Per-type hit counters, reset to 0 by NewTargetAdd. The kill thresholds in HumanHitCount are
    /// patlu 2, female 4, coatman 4, jumper 4, skeleton 3, dog 4 and boss 6.
    /// </summary>
    private int femaleHit;
    private int coatmanHit;
    private int jumperHit;
    private int skeletonHit;
    private int dogHit;
    private int bossHit;

    /// <summary>
    /// Type code of the current target, set by NewTargetAdd: 1 patlu, 2 female, 3 coatman, 4
    /// jumper, 5 skeleton, 6 dog, 7 boss. It is not cleared on a kill, and a target whose name
    /// matches none of the seven keeps the previous code and counters.
    /// </summary>
    private int zombie_No;
    /// <summary>
    /// Set by NewTargetAdd and cleared once Update has turned the defender toward the new target.
    /// </summary>
    private bool isLookZombie;
    private bool isFlg;
    
    public bool isBombDropped;
    /// <summary>
    /// Set to false right after a target is killed or bombed; the next Update then fires
    /// "humanidle" once and sets it back to true. Starting at true keeps idle from firing before
    /// the first kill.
    /// </summary>
    public bool isOnce;

    //Human target lists of zombies...
    private List<GameObject> HumanTargetsList1 = new List<GameObject>();
    /// <summary>
    /// One queue per defender name: Human1 uses HumanTargetsList1, Human2 uses List2 and Human3
    /// uses List3, each in collision order. A defender with any other name never queues or targets
    /// a zombie.
    /// </summary>
    private List<GameObject> HumanTargetsList2 = new List<GameObject>();
    private List<GameObject> HumanTargetsList3 = new List<GameObject>();
     
    /// <summary>
    /// Update reads the TaskManager every frame, so an object named "TextManager" with a
    /// TaskManager component must exist before the first Update.
    /// </summary>
    void Start()
    {
       
        //initialization...
        _TaskManager = GameObject.Find("TextManager");
        HumanAnim = gameObject.GetComponent<Animator>();

        zombie_No = 0;

        isOnce = true;
        isLookZombie = false;
        isFlg = false;
        isBombDropped = false;

    }


    void Update()
    {
        
        // Idle fires in two cases: once after a kill or bomb cleared the target (isOnce false),
        // and on every frame while the task has failed. This check runs before target selection,
        // so when another zombie is waiting, the same frame also takes it and fires "humanhit".
        if ((!isOnce && targetZombie==null) || _TaskManager.GetComponent<TaskManager>().isFailed == true)
        {
            HumanAnim.SetTrigger("humanidle");

            isLookZombie = false;
            isOnce = true;
        }


        // With no current target, the oldest zombie still in this defender's queue becomes the
        // next target; zombies destroyed meanwhile, by a bomb or another defender, leave the queue.
        if (targetZombie == null)
        {
            if (gameObject.name == "Human1")
            {
                // RemoveAll with == null drops entries whose GameObject was destroyed, since
                // Unity's equality treats destroyed objects as null.
                HumanTargetsList1.RemoveAll(z => z == null);
                if (HumanTargetsList1.Count>0)
                {
                    targetZombie = HumanTargetsList1[0];
                    NewTargetAdd();
                }
            }
            else if (gameObject.name == "Human2")
            {
                HumanTargetsList2.RemoveAll(z => z == null);
                if (HumanTargetsList2.Count>0)
                {
                    targetZombie = HumanTargetsList2[0];
                    NewTargetAdd();
                }
            }
            else if (gameObject.name == "Human3")
            {   
                HumanTargetsList3.RemoveAll(z => z == null);
                if(HumanTargetsList3.Count>0)
                {
                    targetZombie = HumanTargetsList3[0];
                    NewTargetAdd();
                }
                
            }

        }

        // Selection runs earlier in this same Update, so the defender turns in the frame it takes
        // a target. The flag is then cleared, so the defender faces the zombie only at that moment
        // and does not track it as it moves.
        if (isLookZombie && targetZombie!=null)
        {
            
            Vector3 offset = targetZombie.transform.position - transform.position;
            Quaternion rotation = Quaternion.LookRotation(offset);
            transform.rotation = rotation;
            transform.LookAt(targetZombie.transform);
            
            isLookZombie = false;
        }
    }

    void OnCollisionEnter(Collision col)
    {

        // Only objects tagged "zombie" are queued, each once; a zombie that collides again is not
        // added again.
        if (col.gameObject.tag == "zombie")
        {
            if (gameObject.name == "Human1")
            {
                if (!HumanTargetsList1.Contains(col.gameObject)) HumanTargetsList1.Add(col.gameObject);
            }
            else if (gameObject.name == "Human2")
            {
                if (!HumanTargetsList2.Contains(col.gameObject)) HumanTargetsList2.Add(col.gameObject);
            }
            else if (gameObject.name == "Human3")
            {
                if (!HumanTargetsList3.Contains(col.gameObject)) HumanTargetsList3.Add(col.gameObject);
            }

            
        }
    }

    void OnCollisionStay(Collision c)
    {
       
    }

    /// <summary>
    /// zombie_No selects exactly one of the seven blocks. Each block re-checks targetZombie because
    /// a kill nulls it. Each hit plays the zombie's child AudioSource, spawns blood and shrinks the
    /// strip's x scale. For example, on a patlu, hits 1 and 2 each take 0.5 off x; hit 2 reaches
    /// the threshold, fires "zombiedeath", dequeues the zombie, destroys its bar and lowers
    /// totalZombieValue by 10.
    /// </summary>
    void HumanHitCount()
    {
        if (targetZombie != null)
        {
            if (zombie_No == 1)
            {
                patluHit++;
                targetZombie.GetComponentInChildren<AudioSource>().Play();

                GameObject _patluBlood = Instantiate(bloodeffect, targetZombie.transform.position, Quaternion.identity);
                Destroy(_patluBlood, 2);

                // The shrink test (patluHit < 3) still passes on the killing hit at 2, so that hit
                // shrinks the strip too. The other types follow the same pattern with their own
                // step and threshold.
                if (patluHit < 3)
                {
                    if (zombiehealthbar_patlu != null)
                    {
                        zombiehealthbar_patlu.transform.localScale = new Vector3(zombiehealthbar_patlu.transform.localScale.x - .5f, zombiehealthbar_patlu.transform.localScale.y, zombiehealthbar_patlu.transform.localScale.z);
                    }
                }
                if (patluHit >= 2)
                {
                    // Only the death trigger is set here and the zombie object itself is not
                    // destroyed. Dequeuing it and nulling the target are what keep it from being
                    // shot or picked again.
                    targetZombieAnim.SetTrigger("zombiedeath");
                   
                    RemoveZombieFromList(targetZombie);
                    targetZombie = null;
                    
                    Destroy(bar_patlu);
                    Destroy(zombiehealthbar_patlu);
                    // Each kill lowers the shared totalZombieValue by the type's value (10 here;
                    // 20, 25, 30, 15, 25 and 40 in the later blocks) and bumps the static kill
                    // counters.
                    _TaskManager.GetComponent<TaskManager>().totalZombieValue = _TaskManager.GetComponent<TaskManager>().totalZombieValue - 10f;
                    TaskManager.noOfZombies++;
                    TaskCompletedScript.NoOfPatluDead++;
                    // Makes the next Update fire "humanidle" once.
                    isOnce = false;
                }
            }
        }
        if (targetZombie != null)
        {
            if (zombie_No == 2)
            {

                femaleHit++;
                targetZombie.GetComponentInChildren<AudioSource>().Play();

                GameObject _FemaleBlood = Instantiate(bloodeffect, targetZombie.transform.position, Quaternion.identity);
                Destroy(_FemaleBlood, 2);

                // A female takes 0.25 per hit, so her 4 hits take 1.0 off x, the same total as the
                // patlu's 2 × 0.5.
                if (femaleHit < 5)
                {
                    zombiehealthbar_female.transform.localScale = new Vector3(zombiehealthbar_female.transform.localScale.x - .25f, zombiehealthbar_female.transform.localScale.y, zombiehealthbar_female.transform.localScale.z);
                }
                if (femaleHit >= 4)
                {
                    targetZombieAnim.SetTrigger("zombiedeath");
                    RemoveZombieFromList(targetZombie);
                    targetZombie = null;
                   
                    Destroy(bar_female);
                    Destroy(zombiehealthbar_female);
                    _TaskManager.GetComponent<TaskManager>().totalZombieValue = _TaskManager.GetComponent<TaskManager>().totalZombieValue - 20f;
                    TaskManager.noOfZombies++;
                    TaskCompletedScript.NoOfFemaleDead++;
                    isOnce = false;
                }
            }
        }
        if (targetZombie != null)
        {
            if (zombie_No == 3)
            {
                coatmanHit++;

                GameObject _CoatManBlood = Instantiate(bloodeffect, targetZombie.transform.position, Quaternion.identity);
                Destroy(_CoatManBlood, 2);

                targetZombie.GetComponentInChildren<AudioSource>().Play();
                if (coatmanHit < 5)
                {
                    // The remaining types take 0.22 per hit, so a coatman's 4 hits take 0.88 off
                    // x.
                    zombiehealthbar_coatman.transform.localScale = new Vector3(zombiehealthbar_coatman.transform.localScale.x - .22f, zombiehealthbar_coatman.transform.localScale.y, zombiehealthbar_coatman.transform.localScale.z);
                }
                if (coatmanHit >= 4)
                {
                    targetZombieAnim.SetTrigger("zombiedeath");
                    RemoveZombieFromList(targetZombie);
                    targetZombie = null;
                   
                    Destroy(bar_coatman);
                    Destroy(zombiehealthbar_coatman);
                    _TaskManager.GetComponent<TaskManager>().totalZombieValue = _TaskManager.GetComponent<TaskManager>().totalZombieValue - 25f;
                    TaskManager.noOfZombies++;
                    TaskCompletedScript.NoOfCoatmanDead++;
                    isOnce = false;
                }
            }
        }
        if (targetZombie != null)
        {
            if (zombie_No == 4)
            {
                jumperHit++;
                targetZombie.GetComponentInChildren<AudioSource>().Play();

                GameObject _jumperBlood = Instantiate(bloodeffect, targetZombie.transform.position, Quaternion.identity);
                Destroy(_jumperBlood, 2);

                if (jumperHit < 5)
                {
                    zombiehealthbar_jumper.transform.localScale = new Vector3(zombiehealthbar_jumper.transform.localScale.x - .22f, zombiehealthbar_jumper.transform.localScale.y, zombiehealthbar_jumper.transform.localScale.z);
                }
                if (jumperHit >= 4)
                {
                    targetZombieAnim.SetTrigger("zombiedeath");
                    RemoveZombieFromList(targetZombie);
                    targetZombie = null;
                   
                    Destroy(bar_jumper);
                    Destroy(zombiehealthbar_jumper);
                    _TaskManager.GetComponent<TaskManager>().totalZombieValue = _TaskManager.GetComponent<TaskManager>().totalZombieValue - 30f;
                    TaskManager.noOfZombies++;
                    TaskCompletedScript.NoOfJumperDead++;
                    isOnce = false;
                }
            }
        }
        if (targetZombie != null)
        {
            if (zombie_No == 5)
            {
                skeletonHit++;
                targetZombie.GetComponentInChildren<AudioSource>().Play();

                GameObject _skeletonBlood = Instantiate(bloodeffect, targetZombie.transform.position, Quaternion.identity);
                Destroy(_skeletonBlood, 2);

                if (skeletonHit < 4)
                {
                    zombiehealthbar_skeleton.transform.localScale = new Vector3(zombiehealthbar_skeleton.transform.localScale.x - .22f, zombiehealthbar_skeleton.transform.localScale.y, zombiehealthbar_skeleton.transform.localScale.z);
                }
                if (skeletonHit >= 3)
                {
                    targetZombieAnim.SetTrigger("zombiedeath");
                    RemoveZombieFromList(targetZombie);
                    targetZombie = null;
                  
                    Destroy(bar_skeleton);
                    Destroy(zombiehealthbar_skeleton);
                    _TaskManager.GetComponent<TaskManager>().totalZombieValue = _TaskManager.GetComponent<TaskManager>().totalZombieValue - 15f;
                    TaskManager.noOfZombies++;
                    TaskCompletedScript.NoOfSkeltonDaed++;
                    isOnce = false;
                }
            }
        }
        if (targetZombie != null)
        {
            if (zombie_No == 6)
            {
                dogHit++;
                targetZombie.GetComponentInChildren<AudioSource>().Play();

                GameObject _dogBlood = Instantiate(bloodeffect, targetZombie.transform.position, Quaternion.identity);
                Destroy(_dogBlood, 2);

                if (dogHit < 5)
                {
                    zombiehealthbar_dog.transform.localScale = new Vector3(zombiehealthbar_dog.transform.localScale.x - .22f, zombiehealthbar_dog.transform.localScale.y, zombiehealthbar_dog.transform.localScale.z);
                }
                if (dogHit >= 4)
                {
                    targetZombieAnim.SetTrigger("zombiedeath");
                    RemoveZombieFromList(targetZombie);
                    targetZombie = null;
                    
                    Destroy(bar_dog);
                    Destroy(zombiehealthbar_dog);
                    _TaskManager.GetComponent<TaskManager>().totalZombieValue = _TaskManager.GetComponent<TaskManager>().totalZombieValue - 25f;
                    TaskManager.noOfZombies++;
                    TaskCompletedScript.NoOfDogDead++;
                    isOnce = false;
                }
            }
        }
        if (targetZombie != null)
        {
            if (zombie_No == 7)
            {
                bossHit++;
                targetZombie.GetComponentInChildren<AudioSource>().Play();

                GameObject _bossBlood = Instantiate(bloodeffect, targetZombie.transform.position, Quaternion.identity);
                Destroy(_bossBlood, 2);

                if (bossHit < 7)
                {
                    // A boss takes 6 × 0.22 = 1.32 off x over its six hits.
                    zombiehealthbar_boss.transform.localScale = new Vector3(zombiehealthbar_boss.transform.localScale.x - .22f, zombiehealthbar_boss.transform.localScale.y, zombiehealthbar_boss.transform.localScale.z);
                }
                if (bossHit >= 6)
                {
                    targetZombieAnim.SetTrigger("zombiedeath");
                    RemoveZombieFromList(targetZombie);
                    targetZombie = null;
                  
                    Destroy(bar_boss);
                    Destroy(zombiehealthbar_boss);
                    _TaskManager.GetComponent<TaskManager>().totalZombieValue = _TaskManager.GetComponent<TaskManager>().totalZombieValue - 40f;
                    TaskManager.noOfZombies++;
                    TaskCompletedScript.NoOfBossDead++;
                    isOnce = false;
                }
            }
        }
    }


    /// <summary>
    /// Takes the zombie out of this defender's queue, where it stands once.
    /// </summary>
    void RemoveZombieFromList(GameObject Zombie)
    {
        // Uses the same name-to-queue mapping as Update and OnCollisionEnter. A zombie that is not
        // in the queue leaves the queue unchanged.
        if (gameObject.name == "Human1")
        {
            HumanTargetsList1.Remove(Zombie);
            
        }
        else if (gameObject.name == "Human2")
        {
            HumanTargetsList2.Remove(Zombie);
        }
        else if (gameObject.name == "Human3")
        {
            HumanTargetsList3.Remove(Zombie);
        }
    }



    /// <summary>
    /// Sets up a freshly taken target. The type comes from the exact name Unity gives an
    /// instantiated prefab, "&lt;prefab&gt;(Clone)", so a renamed prefab or spawned object matches
    /// no branch. The matching branch resets that type's counter, caches the bar and strip, and
    /// zeroes their local rotation. Then, for any target, it caches the Animator that HumanHitCount
    /// uses for the death trigger, fires "humanhit" and asks Update to face the zombie.
    /// </summary>
    void NewTargetAdd()
    {
        
        if (targetZombie != null)
        {
            if (targetZombie.name == "Patlu zombie(Clone)")
            {
                zombie_No = 1;
                patluHit = 0;
               
                zombiehealthbar_patlu = targetZombie.transform.GetChild(0).GetChild(0).gameObject;
                zombiehealthbar_patlu.transform.localRotation = Quaternion.Euler(0, 0, 0);
                bar_patlu = targetZombie.transform.GetChild(0).gameObject;
                bar_patlu.transform.localRotation = Quaternion.Euler(0, 0, 0);

            }
            if (targetZombie.name == "female zombie(Clone)")
            {
                zombie_No = 2;
                femaleHit = 0;
                
                zombiehealthbar_female = targetZombie.transform.GetChild(0).GetChild(0).gameObject;
                zombiehealthbar_female.transform.localRotation = Quaternion.Euler(0, 0, 0);
                bar_female = targetZombie.transform.GetChild(0).gameObject;
                bar_female.transform.localRotation = Quaternion.Euler(0, 0, 0);
            }
            if (targetZombie.name == "coatman zombie(Clone)")
            {
                zombie_No = 3;
                coatmanHit = 0;
              
                zombiehealthbar_coatman = targetZombie.transform.GetChild(0).GetChild(0).gameObject;
                zombiehealthbar_coatman.transform.localRotation = Quaternion.Euler(0, 0, 0);
                bar_coatman = targetZombie.transform.GetChild(0).gameObject;
                bar_coatman.transform.localRotation = Quaternion.Euler(0, 0, 0);
            }
            if (targetZombie.name == "jumper(Clone)")
            {
                zombie_No = 4;
                jumperHit = 0;
                
                zombiehealthbar_jumper = targetZombie.transform.GetChild(0).GetChild(0).gameObject;
                zombiehealthbar_jumper.transform.localRotation = Quaternion.Euler(0, 0, 0);
                bar_jumper = targetZombie.transform.GetChild(0).gameObject;
                bar_jumper.transform.localRotation = Quaternion.Euler(0, 0, 0);
            }
            if (targetZombie.name == "skeleton zombie(Clone)")
            {
                zombie_No = 5;
                skeletonHit = 0;
               
                zombiehealthbar_skeleton = targetZombie.transform.GetChild(0).GetChild(0).gameObject;
                zombiehealthbar_skeleton.transform.localRotation = Quaternion.Euler(0, 0, 0);
                bar_skeleton = targetZombie.transform.GetChild(0).gameObject;
                bar_skeleton.transform.localRotation = Quaternion.Euler(0, 0, 0);
            }
            if (targetZombie.name == "dog zombie(Clone)")
            {
                zombie_No = 6;
                dogHit = 0;
                
                zombiehealthbar_dog = targetZombie.transform.GetChild(0).GetChild(0).gameObject;
                zombiehealthbar_dog.transform.localRotation = Quaternion.Euler(0, 0, 0);
                bar_dog = targetZombie.transform.GetChild(0).gameObject;
                bar_dog.transform.localRotation = Quaternion.Euler(0, 0, 0);
            }
            if (targetZombie.name == "boss zombie(Clone)")
            {
                zombie_No = 7;
                bossHit = 0;
               
                zombiehealthbar_boss = targetZombie.transform.GetChild(0).GetChild(0).gameObject;
                zombiehealthbar_boss.transform.localRotation = Quaternion.Euler(0, 0, 0);
                bar_boss = targetZombie.transform.GetChild(0).gameObject;
                bar_boss.transform.localRotation = Quaternion.Euler(0, 0, 0);
            }
           
            targetZombieAnim = targetZombie.GetComponent<Animator>();
            HumanAnim.SetTrigger("humanhit");
            isLookZombie = true;

        }


    }



    /// <summary>
    /// Spawns the death particle at transform.localPosition and removes this defender after 1
    /// second; its queue and target are removed with it.
    /// </summary>
    void HumanDeath()
    {
        print("after death particle...");
        GameObject particle = Instantiate(afterHumanDeadParticle, transform.localPosition, Quaternion.identity);
        particle.GetComponentInChildren<ParticleSystem>().Play();
        Destroy(gameObject, 1);
    }

    /// <summary>
    /// If the bombed zombie is this defender's target, it is dequeued and released as on a kill,
    /// but without the score and counter updates that HumanHitCount does. The next Update then
    /// fires idle and takes the next zombie. Any other bombed zombie stays queued until it is
    /// destroyed and Update's RemoveAll drops it.
    /// </summary>
    public void CheckTargetAfterBomb(GameObject Zombie_bombdestroyed)
    {
        if (Zombie_bombdestroyed == targetZombie)
        {
            RemoveZombieFromList(targetZombie);
            targetZombie = null;
            isOnce = false;
        }
    }
}
