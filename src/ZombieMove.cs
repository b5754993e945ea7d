using System.Collections.Generic;
using UnityEngine;
using Vuforia;
using Debug = UnityEngine.Debug;
public class ZombieMove : MonoBehaviour
{
    [Header("References")]
	public GameObject AatmaParticle;
    private GameObject TargetHuman; // current Selected target human
    private GameObject Totalhumanhealth; // to display all humans earned health 
    private GameObject ZombieHealthBar; // to display each humans earned health value 
    private GameObject TaskManager;
    private GameObject human1, human2, human3;
    private GameObject humanBar1, humanBar2, humanBar3;
    private List<Vector3> targetPointsList = new List<Vector3>();
    private GameObject child;
    private GameObject Sounds;
    private GameObject targetPt1, targetPt2, targetPt3;
    private TextMesh HumanHealthValue1, HumanHealthValue2, HumanHealthValue3;// to display each human health value;
    private TextMesh TotalHumanHealthValue;  // to display all human earned health value  
    private Vector3 EndTarget; // current target vector3 point 
    private Vector3 NewEndTarget;   // new target vector3 point 
    private bool isZombieMove, isReachGround, isReachTarget, isMoveStraight, isOnce, isValue1Zero, isValue2Zero, isValue3Zero, isCheckTarget;
    private float decreaseTotalHumanbarBy;
    private int NoOfHit;
    private int value1, value2, value3, TotalHumanValues;
    private UILabel humanPercentage;
    public float Steps;
    public float moveStraight_z_by;
    public float moveStraight_x_by;
    private Rigidbody rg;
    private Animator zombieAnim;
    private Animator HumanAnim;
    public static bool isChangeTarget;
    private GameObject TargetPointsObj;
    private void Start()
    {
        //bools true and false values
        isZombieMove = true;
        isReachGround = false;
        isReachTarget = false;
        isMoveStraight = true;
        isOnce = false;
        isValue1Zero = false;
        isCheckTarget = false;
        NoOfHit = 0;
        // Child 0 is kept twice: as child for reparenting and as ZombieHealthBar below.
        child = this.transform.GetChild(0).gameObject;
        rg = GetComponent<Rigidbody>();
        zombieAnim = GetComponent<Animator>();
        TaskManager = GameObject.Find("TextManager");
        Totalhumanhealth = GameObject.Find("TotalHumanHeath");
        human1 = GameObject.Find("Human1");
        human2 = GameObject.Find("Human2");
        human3 = GameObject.Find("Human3");
        Sounds = GameObject.Find("Sounds");
        // Each human is optional. When one is absent its label, bar and target point stay null,
        // and its health counts as 0.
        if (human1 != null)
        {
            HumanHealthValue1 = GameObject.Find("healthValue1").GetComponent<TextMesh>(); // For health value of specified human
            humanBar1 = GameObject.Find("humanhealthbar1");
            // Only the first object named TargetPoint is found. The names must match the scene
            // exactly.
            targetPt1 = GameObject.Find("TargetPoint");
        }
        if (human2 != null)
        {
            HumanHealthValue2 = GameObject.Find("healthValue2").GetComponent<TextMesh>(); // For health value of specified human
            humanBar2 = GameObject.Find("humanhealthbar2");
            targetPt2 = GameObject.Find("TargetPoint (1)");
        }
        if (human3 != null)
        {
            HumanHealthValue3 = GameObject.Find("healthValue3").GetComponent<TextMesh>(); // For health value of specified human
            humanBar3 = GameObject.Find("humanhealthbar3");
            targetPt3 = GameObject.Find("TargetPoint (2)");
        }
        TotalHumanHealthValue = GameObject.Find("TotalHumanHealthValue").GetComponent<TextMesh>();// For total health value of humans earned
        ZombieHealthBar = this.transform.GetChild(0).gameObject;
        // The zombie health bar is hidden until a target is reached.
        ZombieHealthBar.SetActive(false);
        TargetPointsObj = GameObject.Find("TargetPoints");
        // The list copies the world positions at start. Target points that move later are not
        // followed.
        for (int i = 0; i < TargetPointsObj.transform.childCount; i++)
        {
            targetPointsList.Add(TargetPointsObj.transform.GetChild(i).position); // to make list of target points avaliable 
        }
        // Random.Range with ints excludes the upper bound, so any index in the list can be picked.
        // An empty TargetPoints throws here.
        EndTarget = targetPointsList[Random.Range(0, targetPointsList.Count)]; // assigning random value to endTarget from target points list
    }
    private void Update()
    {
        // This runs only after the first target hit. From then on the totals are read back from
        // the text labels every frame, so the labels are the single store of human health.
        if (isOnce && TargetHuman != null)
        {
            if (human1 != null)
            {
                 value1 = int.Parse(HumanHealthValue1.text); // getting health value of human1
            }
            if (human2 != null)
            {
                value2 = int.Parse(HumanHealthValue2.text); // getting health value of human2
            }
            if (human3 != null)
            {
                 value3 = int.Parse(HumanHealthValue3.text);  // getting health value of human3
            }
            // This also catches a health of exactly 0 left by a hit that subtracted the full
            // damage. The hit methods only set the flag when health is below the damage, so
            // without this check that human would never die.
            if (value1 < 1)
            {
                isValue1Zero = true;
            }
            if(value2 < 1)
            {
                isValue2Zero = true;
            }
            if (value3 < 1)
            {
                isValue3Zero = true;
            }
             
            // A human that is missing from the scene leaves its value at 0. That also marks it as
            // zero above, so it adds nothing to the total and is never damaged.
            TotalHumanValues = (value1 + value2 + value3);
            TotalHumanHealthValue.text = TotalHumanValues.ToString(); //  to set collectively earned human total health value
            // The 1000 is the combined starting health of all humans, and the bar shrinks by the
            // share already lost. For example, a total of 700 gives 300 / 1000 = 0.3 lost, so the
            // hit methods set the fill to 0.7.
            float CalculateDecrement = 1000 - TotalHumanValues;   // 1000 is Maximum Heath value points of all the humans,  
            decreaseTotalHumanbarBy = CalculateDecrement / 1000f;  // decreaseFillbarBy from main health bar image 
            TaskManager.GetComponent<TaskManager>().totalhumanValue = this.TotalHumanValues;
        }
        // This starts once the ground is touched. Each frame it checks that EndTarget is still one
        // of the remaining points; if not, it rerolls a random one. A point destroyed by another
        // zombie, which takes it out of every zombie's list, is therefore replaced.
        if (isCheckTarget && targetPointsList.Count > 0)
        {
            // isChangeTarget is static, so every zombie writes to the same flag and the last one
            // to update each frame wins.
            isChangeTarget = CheckTargetChange(); //  to check that the current target is same as prev reched target
            if (!isChangeTarget)
            {
                NewEndTarget = targetPointsList[Random.Range(0, targetPointsList.Count)];
                EndTarget = NewEndTarget;
            }           
        }
        // Movement runs only while every game-state gate is open: not paused, no help shown, the
        // game started, no train hit, and neither failed nor won.
        if (isZombieMove && !PauseScript._isPaused && !LoaderHelpScript._isHandHelp && TaskManager.GetComponent<TaskManager>().isStartGame && !TaskManager.GetComponent<TaskManager>()._isWaitForHelp && !TargetColliderReached.ReachedTarget && !DefaultTrackableEventHandlerLevel.IsInActivelevels && !MoveTrain.IsTrainCollided
            && !TaskManager.GetComponent<TaskManager>().isFailed && !TaskManager.GetComponent<TaskManager>().IsWinner
            ) 
             {
            if (isReachGround && !isReachTarget)
            {
                // LookRotation needs a non-zero direction. Standing exactly on EndTarget gives a
                // zero vector here.
                Vector3 dir = EndTarget - transform.position; // target is ending values
                Quaternion rot = Quaternion.LookRotation(dir); 
                transform.rotation = rot;
                // Steps is a fixed distance per frame, not scaled by time. Actual speed therefore
                // depends on frame rate.
                transform.position = Vector3.MoveTowards(transform.position, EndTarget, Steps); // Steps the temporary value
            }
            else if (isMoveStraight)
            {
                // Before the ground is touched, the zombie drifts by fixed x and z offsets each
                // frame and gravity pulls it down.
                transform.position = new Vector3(transform.position.x + moveStraight_x_by, transform.position.y, transform.position.z + moveStraight_z_by);
            }
            // The body is physical only while moving. The else branch freezes it as kinematic so
            // gravity and collisions cannot move it while the game is held.
            rg.isKinematic = false;
        }
        else
        {
            rg.isKinematic = true;
        }
    }
    private void OnCollisionEnter(Collision col)
    {
        // Touching the ground switches from straight drift to walking toward EndTarget, and it
        // turns on target rechecking.
        if (col.gameObject.tag == "ground")
        {
            isReachGround = true;
            isCheckTarget = true;
        }
        else if (col.gameObject.tag == "targetcollider")   // while reaching the target  zombie speed is less
        {
            // Reaching a target collider stops walking and starts the hit animation. Damage is
            // applied later through the hit methods.
            TargetHuman = col.gameObject;
            HumanAnim = TargetHuman.GetComponent<Animator>();
            if(ZombieHealthBar != null)
            {
                ZombieHealthBar.SetActive(true);       // zombie health bar will be enabled once reaches the target 
            }            
            isZombieMove = false;
            isReachTarget = true;
            // isOnce stays true for the rest of this zombie's life, so Update keeps syncing totals
            // from then on.
            isOnce = true;
            if (TargetHuman != null)
            {
                zombieAnim.SetTrigger("zombiehit");
            }
        }
    }

    private void ZombieDeath() //  Zombie death after hit
    {
        // The 1 second delay lets the rest of this frame and the particle spawn run first.
        Destroy(this.gameObject, 1);
        // The particle is placed at localPosition, which equals the world position only when this
        // zombie has no parent.
        Instantiate(AatmaParticle, transform.localPosition, Quaternion.identity);
    }

    private Vector3 ChangeTarget(Vector3 lastTarget) // front change the next target 
    {
        // The list is changed inside the loop, but the method returns or leaves after the first
        // match. Only one entry equal to lastTarget is ever removed.
        for (int i = 0; i < targetPointsList.Count; i++)
        {
            if (targetPointsList[i] == lastTarget)
            {
                targetPointsList.Remove(lastTarget);
                if (targetPointsList.Count >= 1)
                {
                    // Only points still standing can be picked. A removed human can never be
                    // chosen again.
                    Vector3 NewLastVector = targetPointsList[Random.Range(0, targetPointsList.Count)];
                    return NewLastVector;
                }
            }
        }
        // The zero vector stands for "no target left". The zombie then walks toward the origin.
        return new Vector3(0, 0, 0);   // return zero (null values)
    }
    private bool CheckTargetChange() // check the Prev and new Endtarget are same (empty list of values)
    {
        // This compares exact Vector3 values. It works because EndTarget is always copied from
        // this list or returned by ChangeTarget.
        for (int i = 0; i < targetPointsList.Count; i++)
        {
            if (targetPointsList[i] == EndTarget)
            {
                return true;
            }
        }
        // An empty list also returns false, but Update skips the reroll when the list is empty.
        return false; //  current target ckeck the prev reached target but it is not there in the targetPointsList so will be freshlynew target point
    }
    /// <summary>
    /// These hit methods are identical except for CalculatedDamage: 10 here, 20 female, 20 coatman,
    /// 25 skeleton, 30 jumer, 40 dog, 50 boss. Which human is hit is chosen by its object name.
    /// </summary>
    public void PatluHitCount()  //Method will be called to set damage amount for each respective human
    {
        // A hit with no current target does nothing, including no sound.
        if (TargetHuman != null && this.gameObject != null)
        {
            int CalculatedDamage = 10;  //  damage taken by zombie as well as human
            int SinHumanSpriteBarValue = 300;  // max health value
            float SinDecreaseHpHumanbarBy = 0;   // value to decrease the max health value human sprite bar i.e; 1/(300/10)
            NoOfHit++;
            // The hit sound is not restarted while it is still playing, so fast hits do not cut it
            // off.
            if (!Sounds.transform.GetChild(1).GetComponent<AudioSource>().isPlaying)
            {
                Sounds.transform.GetChild(1).GetComponent<AudioSource>().Play();
            }
            if (TargetHuman.name == "Human1") 
            {
                if (!isValue1Zero)
                {
                    int healthvalue1 = int.Parse(HumanHealthValue1.text);
                    // Health is only reduced while it covers a full hit. Health 15 against damage
                    // 20 leaves the label at 15 and sets the flag instead. The death itself
                    // happens on the next hit, through AfterAnyHumanDead.
                    if (healthvalue1 >= CalculatedDamage && !isValue1Zero)
                    {
                        HumanHealthValue1.text = (healthvalue1 - CalculatedDamage).ToString();
                    }
                    else if (healthvalue1 <= CalculatedDamage)
                    {
                        isValue1Zero = true;
                    }
                    SinHumanSpriteBarValue = 300;  // max health value of this human
                    // Each hit shrinks the bar by damage / max health of its full width. For
                    // example, 10 / 300 is about 0.033, so 30 hits empty it. The bar still shrinks
                    // on the hit that only sets the zero flag.
                    SinDecreaseHpHumanbarBy = (1f / (SinHumanSpriteBarValue / (float)CalculatedDamage));
                    humanBar1.transform.localScale = new Vector3(humanBar1.transform.localScale.x - SinDecreaseHpHumanbarBy, humanBar1.transform.localScale.y, humanBar1.transform.localScale.z);
                }
                else if (isValue1Zero == true)
                {
                    // Death is run one hit after the flag was set. That gives the last damage hit
                    // time to play before the target is removed.
                    AfterAnyHumanDead(TargetHuman);
                }
            }
            else if (TargetHuman.name == "Human2")
            {
                if (!isValue2Zero)
                {
                    int healthvalue2 = int.Parse(HumanHealthValue2.text);
                    if (healthvalue2 >= CalculatedDamage)
                    {
                        HumanHealthValue2.text = (healthvalue2 - CalculatedDamage).ToString();
                    }
                    else if (healthvalue2 <= CalculatedDamage)
                    {
                        isValue2Zero = true;
                    }
                    SinHumanSpriteBarValue = 400;  // max health value of this human
                    // This human has 400 as its max, so the per-hit step is smaller. With damage
                    // 10 the step is 10 / 400 = 0.025.
                    SinDecreaseHpHumanbarBy = (1f / (SinHumanSpriteBarValue / (float)CalculatedDamage));
                    humanBar2.transform.localScale = new Vector3(humanBar2.transform.localScale.x - SinDecreaseHpHumanbarBy, humanBar2.transform.localScale.y, humanBar2.transform.localScale.z);
                }
                else if (isValue2Zero == true)
                {
                    AfterAnyHumanDead(TargetHuman);
                }
            }
            else if (TargetHuman.name == "Human3")
            {
                if (!isValue3Zero)
                {
                    int healthvalue3 = int.Parse(HumanHealthValue3.text);
                    if (healthvalue3 >= CalculatedDamage)
                    {
                        HumanHealthValue3.text = (healthvalue3 - CalculatedDamage).ToString();
                    }
                    else if (healthvalue3 <= CalculatedDamage)
                    {
                        isValue3Zero = true;
                    }
                    SinHumanSpriteBarValue = 300;  // max health value of this human
                    SinDecreaseHpHumanbarBy = (1f / (SinHumanSpriteBarValue / (float)CalculatedDamage));
                    humanBar3.transform.localScale = new Vector3(humanBar3.transform.localScale.x - SinDecreaseHpHumanbarBy, humanBar3.transform.localScale.y, humanBar3.transform.localScale.z);
                }
                else if (isValue3Zero == true)
                {
                    AfterAnyHumanDead(TargetHuman);
                }
            }
            // This uses the loss share from Update's last frame. The hit applied just above only
            // shows after Update rereads the labels.
            float totalBarValue = (1 - decreaseTotalHumanbarBy);  //Calculating human total health amount based on each human  health value indeendently
            Totalhumanhealth.transform.GetChild(0).gameObject.GetComponent<UISprite>().fillAmount = totalBarValue; // setting the human bar sprite total value
        }
    }
    public void AfterAnyHumanDead(GameObject target_human) // if perticular human health reach zero
    {
        // HumanAnim belongs to the human last collided with, and it is triggered before that human
        // is destroyed below.
        HumanAnim.SetTrigger("humandeath"); // Human death Animation will be triggered
        if (target_human == human1)
        {
            Sounds.transform.GetChild(2).GetComponent<AudioSource>().Play();
            // The target point is removed by its position, as a zombie that started after another
            // human died holds a shorter list.
            RemoveTargetPoint(targetPt1.transform.position);
            Destroy(humanBar1.transform.parent.gameObject);
            Destroy(targetPt1);
        }
        else if (target_human == human2)
        {
            Sounds.transform.GetChild(2).GetComponent<AudioSource>().Play();
            RemoveTargetPoint(targetPt2.transform.position);
            Destroy(humanBar2.transform.parent.gameObject);
            Destroy(targetPt2);
        }
        else if (target_human == human3)
        {
            // Human3 plays a different death sound, child 3, while the others use child 2.
            Sounds.transform.GetChild(3).GetComponent<AudioSource>().Play();
            RemoveTargetPoint(targetPt3.transform.position);
            Destroy(humanBar3.transform.parent.gameObject);
            Destroy(targetPt3);
        }
        // The parent of the human is destroyed, so the human and its sprite go together.
        // TargetHuman must still be set here.
        Destroy(TargetHuman.transform.parent.gameObject); // destroy Human Sprite  of current target
        // The movement flags are reset so Update walks the zombie toward the new EndTarget again.
        isZombieMove = true;
        isReachTarget = false;
        zombieAnim.SetTrigger("walkagain");
        if(child != null)
        {
            // The first child, which is also the zombie health bar, is put back under this zombie.
            child.transform.parent = this.gameObject.transform;
        }
        // The list is created with the field and never set to null, so the else branch is the one
        // that runs.
        if (targetPointsList is null)
        {
            Debug.Log("try again");
        }
        else
        {
            // ChangeTarget removes the point just reached by value, and returns a random point
            // from those left. If EndTarget is no longer in the list, or the list has run out, it
            // returns the zero vector.
            NewEndTarget = ChangeTarget(EndTarget);   //  new target for  zombie to hit   
            EndTarget = NewEndTarget;
        }
    }
    // Each zombie holds its own copy of the points, so a dead human's point leaves every list.
    private void RemoveTargetPoint(Vector3 point)
    {
        foreach (GameObject zombie in GameObject.FindGameObjectsWithTag("zombie"))
        {
            zombie.GetComponent<ZombieMove>().targetPointsList.Remove(point);
        }
    }
    public void FemaleHitCount()  // For female zombie 
    {
        if (TargetHuman != null && this.gameObject != null)
        {
            // Damage 20 against max 300 gives a bar step of 20 / 300, about 0.067. The
            // "1/(300/10)" in the comment below is the 10-damage case.
            int CalculatedDamage = 20;  //  damage taken by zombie as well as human
            int SinHumanSpriteBarValue = 300;  // max health value
            float SinDecreaseHpHumanbarBy = 0;   // value to decrease the max health value human sprite bar i.e; 1/(300/10)
            NoOfHit++;
            if (!Sounds.transform.GetChild(1).GetComponent<AudioSource>().isPlaying)
            {
                Sounds.transform.GetChild(1).GetComponent<AudioSource>().Play();
            }
            if (TargetHuman.name == "Human1")
            {
                if (!isValue1Zero)
                {
                    int healthvalue1 = int.Parse(HumanHealthValue1.text);
                    if (healthvalue1 >= CalculatedDamage && !isValue1Zero)
                    {
                        HumanHealthValue1.text = (healthvalue1 - CalculatedDamage).ToString();
                    }
                    else if (healthvalue1 <= CalculatedDamage)
                    {
                        isValue1Zero = true;
                    }
                    SinHumanSpriteBarValue = 300;  // max health value of this human
                    SinDecreaseHpHumanbarBy = (1f / (SinHumanSpriteBarValue / (float)CalculatedDamage));
                    humanBar1.transform.localScale = new Vector3(humanBar1.transform.localScale.x - SinDecreaseHpHumanbarBy, humanBar1.transform.localScale.y, humanBar1.transform.localScale.z);
                }
                else if (isValue1Zero == true)
                {
                    AfterAnyHumanDead(TargetHuman);
                }
            }
            else if (TargetHuman.name == "Human2")
            {
                if (!isValue2Zero)
                {
                    int healthvalue2 = int.Parse(HumanHealthValue2.text);
                    if (healthvalue2 >= CalculatedDamage)
                    {
                        HumanHealthValue2.text = (healthvalue2 - CalculatedDamage).ToString();
                    }
                    else if (healthvalue2 <= CalculatedDamage)
                    {
                        isValue2Zero = true;
                    }
                    SinHumanSpriteBarValue = 400;  // max health value of this human
                    SinDecreaseHpHumanbarBy = (1f / (SinHumanSpriteBarValue / (float)CalculatedDamage));
                    humanBar2.transform.localScale = new Vector3(humanBar2.transform.localScale.x - SinDecreaseHpHumanbarBy, humanBar2.transform.localScale.y, humanBar2.transform.localScale.z);
                }
                else if (isValue2Zero == true)
                {
                    AfterAnyHumanDead(TargetHuman);
                }
            }
            else if (TargetHuman.name == "Human3")
            {
                if (!isValue3Zero)
                {
                    int healthvalue3 = int.Parse(HumanHealthValue3.text);
                    if (healthvalue3 >= CalculatedDamage)
                    {
                        HumanHealthValue3.text = (healthvalue3 - CalculatedDamage).ToString();
                    }
                    else if (healthvalue3 <= CalculatedDamage)
                    {
                        isValue3Zero = true;
                    }
                    SinHumanSpriteBarValue = 300;  // max health value of this human
                    SinDecreaseHpHumanbarBy = (1f / (SinHumanSpriteBarValue / (float)CalculatedDamage));
                    humanBar3.transform.localScale = new Vector3(humanBar3.transform.localScale.x - SinDecreaseHpHumanbarBy, humanBar3.transform.localScale.y, humanBar3.transform.localScale.z);
                }
                else if (isValue3Zero == true)
                {
                    AfterAnyHumanDead(TargetHuman);
                }
            }
            float totalBarValue = (1 - decreaseTotalHumanbarBy);  //Calculating human total health amount based on each human  health value indeendently
            Totalhumanhealth.transform.GetChild(0).gameObject.GetComponent<UISprite>().fillAmount = totalBarValue; // setting the human bar sprite total value
        }
    }
    public void CoatmanHitCount() // For coatman zombie 
    {
        if (TargetHuman != null && this.gameObject != null)
        {
            int CalculatedDamage = 20;  //  damage taken by zombie as well as human
            int SinHumanSpriteBarValue = 300;  // max health value
            float SinDecreaseHpHumanbarBy = 0;   // value to decrease the max health value human sprite bar i.e; 1/(300/10)
            NoOfHit++;
            if (!Sounds.transform.GetChild(1).GetComponent<AudioSource>().isPlaying)
            {
                Sounds.transform.GetChild(1).GetComponent<AudioSource>().Play();
            }
            if (TargetHuman.name == "Human1")
            {
                if (!isValue1Zero)
                {
                    int healthvalue1 = int.Parse(HumanHealthValue1.text);
                    if (healthvalue1 >= CalculatedDamage && !isValue1Zero)
                    {
                        HumanHealthValue1.text = (healthvalue1 - CalculatedDamage).ToString();
                    }
                    else if (healthvalue1 <= CalculatedDamage)
                    {
                        isValue1Zero = true;
                    }
                    SinHumanSpriteBarValue = 300;  // max health value of this human
                    SinDecreaseHpHumanbarBy = (1f / (SinHumanSpriteBarValue / (float)CalculatedDamage));
                    humanBar1.transform.localScale = new Vector3(humanBar1.transform.localScale.x - SinDecreaseHpHumanbarBy, humanBar1.transform.localScale.y, humanBar1.transform.localScale.z);
                }
                else if (isValue1Zero == true)
                {
                    AfterAnyHumanDead(TargetHuman);
                }
            }
            else if (TargetHuman.name == "Human2")
            {
                if (!isValue2Zero)
                {
                    int healthvalue2 = int.Parse(HumanHealthValue2.text);
                    if (healthvalue2 >= CalculatedDamage)
                    {
                        HumanHealthValue2.text = (healthvalue2 - CalculatedDamage).ToString();
                    }
                    else if (healthvalue2 <= CalculatedDamage)
                    {
                        isValue2Zero = true;
                    }
                    SinHumanSpriteBarValue = 400;  // max health value of this human
                    SinDecreaseHpHumanbarBy = (1f / (SinHumanSpriteBarValue / (float)CalculatedDamage));
                    humanBar2.transform.localScale = new Vector3(humanBar2.transform.localScale.x - SinDecreaseHpHumanbarBy, humanBar2.transform.localScale.y, humanBar2.transform.localScale.z);
                }
                else if (isValue2Zero == true)
                {
                    AfterAnyHumanDead(TargetHuman);
                }
            }
            else if (TargetHuman.name == "Human3")
            {
                if (!isValue3Zero)
                {
                    int healthvalue3 = int.Parse(HumanHealthValue3.text);
                    if (healthvalue3 >= CalculatedDamage)
                    {
                        HumanHealthValue3.text = (healthvalue3 - CalculatedDamage).ToString();
                    }
                    else if (healthvalue3 <= CalculatedDamage)
                    {
                        isValue3Zero = true;
                    }
                    SinHumanSpriteBarValue = 300;  // max health value of this human
                    SinDecreaseHpHumanbarBy = (1f / (SinHumanSpriteBarValue / (float)CalculatedDamage));
                    humanBar3.transform.localScale = new Vector3(humanBar3.transform.localScale.x - SinDecreaseHpHumanbarBy, humanBar3.transform.localScale.y, humanBar3.transform.localScale.z);
                }
                else if (isValue3Zero == true)
                {
                    AfterAnyHumanDead(TargetHuman);
                }
            }
            float totalBarValue = (1 - decreaseTotalHumanbarBy);  //Calculating human total health amount based on each human  health value indeendently
            Totalhumanhealth.transform.GetChild(0).gameObject.GetComponent<UISprite>().fillAmount = totalBarValue; // setting the human bar sprite total value
        }
    }
    public void SkeletonHitCount()   // For skeleton zombie 
    {
        if (TargetHuman != null && this.gameObject != null)
        {
            // Damage 25 empties the 300 bar in 12 hits and the 400 bar in 16.
            int CalculatedDamage = 25;  //  damage taken by zombie as well as human
            int SinHumanSpriteBarValue = 300;  // max health value
            float SinDecreaseHpHumanbarBy = 0;   // value to decrease the max health value human sprite bar i.e; 1/(300/10)
            NoOfHit++;
            if (!Sounds.transform.GetChild(1).GetComponent<AudioSource>().isPlaying)
            {
                Sounds.transform.GetChild(1).GetComponent<AudioSource>().Play();
            }
            if (TargetHuman.name == "Human1")
            {
                if (!isValue1Zero)
                {
                    int healthvalue1 = int.Parse(HumanHealthValue1.text);
                    if (healthvalue1 >= CalculatedDamage && !isValue1Zero)
                    {
                        HumanHealthValue1.text = (healthvalue1 - CalculatedDamage).ToString();
                    }
                    else if (healthvalue1 <= CalculatedDamage)
                    {
                        isValue1Zero = true;
                    }
                    SinHumanSpriteBarValue = 300;  // max health value of this human
                    SinDecreaseHpHumanbarBy = (1f / (SinHumanSpriteBarValue / (float)CalculatedDamage));
                    humanBar1.transform.localScale = new Vector3(humanBar1.transform.localScale.x - SinDecreaseHpHumanbarBy, humanBar1.transform.localScale.y, humanBar1.transform.localScale.z);
                }
                else if (isValue1Zero == true)
                {
                    AfterAnyHumanDead(TargetHuman);
                }
            }
            else if (TargetHuman.name == "Human2")
            {
                if (!isValue2Zero)
                {
                    int healthvalue2 = int.Parse(HumanHealthValue2.text);
                    if (healthvalue2 >= CalculatedDamage)
                    {
                        HumanHealthValue2.text = (healthvalue2 - CalculatedDamage).ToString();
                    }
                    else if (healthvalue2 <= CalculatedDamage)
                    {
                        isValue2Zero = true;
                    }
                    SinHumanSpriteBarValue = 400;  // max health value of this human
                    SinDecreaseHpHumanbarBy = (1f / (SinHumanSpriteBarValue / (float)CalculatedDamage));
                    humanBar2.transform.localScale = new Vector3(humanBar2.transform.localScale.x - SinDecreaseHpHumanbarBy, humanBar2.transform.localScale.y, humanBar2.transform.localScale.z);
                }
                else if (isValue2Zero == true)
                {
                    AfterAnyHumanDead(TargetHuman);
                }
            }
            else if (TargetHuman.name == "Human3")
            {
                if (!isValue3Zero)
                {
                    int healthvalue3 = int.Parse(HumanHealthValue3.text);
                    if (healthvalue3 >= CalculatedDamage)
                    {
                        HumanHealthValue3.text = (healthvalue3 - CalculatedDamage).ToString();
                    }
                    else if (healthvalue3 <= CalculatedDamage)
                    {
                        isValue3Zero = true;
                    }
                    SinHumanSpriteBarValue = 300;  // max health value of this human
                    SinDecreaseHpHumanbarBy = (1f / (SinHumanSpriteBarValue / (float)CalculatedDamage));
                    humanBar3.transform.localScale = new Vector3(humanBar3.transform.localScale.x - SinDecreaseHpHumanbarBy, humanBar3.transform.localScale.y, humanBar3.transform.localScale.z);
                }
                else if (isValue3Zero == true)
                {           
                    AfterAnyHumanDead(TargetHuman);
                }
            }
            float totalBarValue = (1 - decreaseTotalHumanbarBy);  //Calculating human total health amount based on each human  health value indeendently
            Totalhumanhealth.transform.GetChild(0).gameObject.GetComponent<UISprite>().fillAmount = totalBarValue; // setting the human bar sprite total value
        }
    }
    public void JumerHitCount()  // For jumer zombie 
    {
        if (TargetHuman != null && this.gameObject != null)
        {
            // Damage 30 empties the 300 bar in 10 hits: 30 / 300 = 0.1 per hit.
            int CalculatedDamage = 30;  //  damage taken by zombie as well as human
            int SinHumanSpriteBarValue = 300;  // max health value
            float SinDecreaseHpHumanbarBy = 0;   // value to decrease the max health value human sprite bar i.e; 1/(300/10)
            NoOfHit++;
            if (!Sounds.transform.GetChild(1).GetComponent<AudioSource>().isPlaying)
            {
                Sounds.transform.GetChild(1).GetComponent<AudioSource>().Play();
            }
            if (TargetHuman.name == "Human1")
            {
                if (!isValue1Zero)
                {
                    int healthvalue1 = int.Parse(HumanHealthValue1.text);
                    if (healthvalue1 >= CalculatedDamage && !isValue1Zero)
                    {
                        HumanHealthValue1.text = (healthvalue1 - CalculatedDamage).ToString();
                    }
                    else if (healthvalue1 <= CalculatedDamage)
                    {
                        isValue1Zero = true;
                    }
                    SinHumanSpriteBarValue = 300;  // max health value of this human
                    SinDecreaseHpHumanbarBy = (1f / (SinHumanSpriteBarValue / (float)CalculatedDamage));
                    humanBar1.transform.localScale = new Vector3(humanBar1.transform.localScale.x - SinDecreaseHpHumanbarBy, humanBar1.transform.localScale.y, humanBar1.transform.localScale.z);
                }
                else if (isValue1Zero == true)
                {
                    AfterAnyHumanDead(TargetHuman);
                }
            }
            else if (TargetHuman.name == "Human2")
            {
                if (!isValue2Zero)
                {
                    int healthvalue2 = int.Parse(HumanHealthValue2.text);
                    if (healthvalue2 >= CalculatedDamage)
                    {
                        HumanHealthValue2.text = (healthvalue2 - CalculatedDamage).ToString();
                    }
                    else if (healthvalue2 <= CalculatedDamage)
                    {
                        isValue2Zero = true;
                    }
                    SinHumanSpriteBarValue = 400;  // max health value of this human
                    SinDecreaseHpHumanbarBy = (1f / (SinHumanSpriteBarValue / (float)CalculatedDamage));
                    humanBar2.transform.localScale = new Vector3(humanBar2.transform.localScale.x - SinDecreaseHpHumanbarBy, humanBar2.transform.localScale.y, humanBar2.transform.localScale.z);
                }
                else if (isValue2Zero == true)
                {
                    AfterAnyHumanDead(TargetHuman);
                }
            }
            else if (TargetHuman.name == "Human3")
            {
                if (!isValue3Zero)
                {
                    int healthvalue3 = int.Parse(HumanHealthValue3.text);
                    if (healthvalue3 >= CalculatedDamage)
                    {
                        HumanHealthValue3.text = (healthvalue3 - CalculatedDamage).ToString();
                    }
                    else if (healthvalue3 <= CalculatedDamage)
                    {
                        isValue3Zero = true;
                    }
                    SinHumanSpriteBarValue = 300;  // max health value of this human
                    SinDecreaseHpHumanbarBy = (1f / (SinHumanSpriteBarValue / (float)CalculatedDamage));
                    humanBar3.transform.localScale = new Vector3(humanBar3.transform.localScale.x - SinDecreaseHpHumanbarBy, humanBar3.transform.localScale.y, humanBar3.transform.localScale.z);
                }
                else if (isValue3Zero == true)
                {
                    AfterAnyHumanDead(TargetHuman);
                }
            }
            float totalBarValue = (1 - decreaseTotalHumanbarBy);  //Calculating human total health amount based on each human  health value indeendently
            Totalhumanhealth.transform.GetChild(0).gameObject.GetComponent<UISprite>().fillAmount = totalBarValue; // setting the human bar sprite total value
        }
    }
    public void DogHitCount()  // For Dog zombie 
    {
        if (TargetHuman != null && this.gameObject != null)
        {
            // Damage 40 against 300 gives about 0.133 per hit. Health 300 is not a multiple of 40,
            // so the last 20 points end by the zero flag, not by subtraction.
            int CalculatedDamage = 40;  //  damage taken by zombie as well as human
            int SinHumanSpriteBarValue = 300;  // max health value
            float SinDecreaseHpHumanbarBy = 0;   // value to decrease the max health value human sprite bar i.e; 1/(300/10)
            NoOfHit++;
            if (!Sounds.transform.GetChild(1).GetComponent<AudioSource>().isPlaying)
            {
                Sounds.transform.GetChild(1).GetComponent<AudioSource>().Play();
            }
            if (TargetHuman.name == "Human1")
            {
                if (!isValue1Zero)
                {
                    int healthvalue1 = int.Parse(HumanHealthValue1.text);
                    if (healthvalue1 >= CalculatedDamage && !isValue1Zero)
                    {
                        HumanHealthValue1.text = (healthvalue1 - CalculatedDamage).ToString();
                    }
                    else if (healthvalue1 <= CalculatedDamage)
                    {
                        isValue1Zero = true;
                    }
                    SinHumanSpriteBarValue = 300;  // max health value of this human
                    SinDecreaseHpHumanbarBy = (1f / (SinHumanSpriteBarValue / (float)CalculatedDamage));
                    humanBar1.transform.localScale = new Vector3(humanBar1.transform.localScale.x - SinDecreaseHpHumanbarBy, humanBar1.transform.localScale.y, humanBar1.transform.localScale.z);
                }
                else if (isValue1Zero == true)
                {
                    AfterAnyHumanDead(TargetHuman);
                }
            }
            else if (TargetHuman.name == "Human2")
            {
                if (!isValue2Zero)
                {
                    int healthvalue2 = int.Parse(HumanHealthValue2.text);
                    if (healthvalue2 >= CalculatedDamage)
                    {
                        HumanHealthValue2.text = (healthvalue2 - CalculatedDamage).ToString();
                    }
                    else if (healthvalue2 <= CalculatedDamage)
                    {
                        isValue2Zero = true;
                    }
                    SinHumanSpriteBarValue = 400;  // max health value of this human
                    SinDecreaseHpHumanbarBy = (1f / (SinHumanSpriteBarValue / (float)CalculatedDamage));
                    humanBar2.transform.localScale = new Vector3(humanBar2.transform.localScale.x - SinDecreaseHpHumanbarBy, humanBar2.transform.localScale.y, humanBar2.transform.localScale.z);
                }
                else if (isValue2Zero == true)
                {
                    AfterAnyHumanDead(TargetHuman);
                }
            }
            else if (TargetHuman.name == "Human3")
            {
                if (!isValue3Zero)
                {
                    int healthvalue3 = int.Parse(HumanHealthValue3.text);
                    if (healthvalue3 >= CalculatedDamage)
                    {
                        HumanHealthValue3.text = (healthvalue3 - CalculatedDamage).ToString();
                    }
                    else if (healthvalue3 <= CalculatedDamage)
                    {
                        isValue3Zero = true;
                    }
                    SinHumanSpriteBarValue = 300;  // max health value of this human
                    SinDecreaseHpHumanbarBy = (1f / (SinHumanSpriteBarValue / (float)CalculatedDamage));
                    humanBar3.transform.localScale = new Vector3(humanBar3.transform.localScale.x - SinDecreaseHpHumanbarBy, humanBar3.transform.localScale.y, humanBar3.transform.localScale.z);
                }
                else if (isValue3Zero == true)
                {
                    AfterAnyHumanDead(TargetHuman);
                }
            }
            float totalBarValue = (1 - decreaseTotalHumanbarBy);  //Calculating human total health amount based on each human  health value indeendently
            Totalhumanhealth.transform.GetChild(0).gameObject.GetComponent<UISprite>().fillAmount = totalBarValue; // setting the human bar sprite total value
        }
    }
    public void BossHitCount() // For Boss zombie 
    {
        if (TargetHuman != null && this.gameObject != null)
        {
            // Damage 50 gives 0.166 per hit on a 300 bar, and 50 / 400 = 0.125 on Human2's bar.
            int CalculatedDamage = 50;  //  damage taken by zombie as well as human
            int SinHumanSpriteBarValue = 300;  // max health value
            float SinDecreaseHpHumanbarBy = 0;   // value to decrease the max health value human sprite bar i.e; 1/(300/10)
            NoOfHit++;
            if (!Sounds.transform.GetChild(1).GetComponent<AudioSource>().isPlaying)
            {
                Sounds.transform.GetChild(1).GetComponent<AudioSource>().Play();
            }
            if (TargetHuman.name == "Human1")
            {
                if (!isValue1Zero)
                {
                    int healthvalue1 = int.Parse(HumanHealthValue1.text);
                    if (healthvalue1 >= CalculatedDamage && !isValue1Zero)
                    {
                        HumanHealthValue1.text = (healthvalue1 - CalculatedDamage).ToString();
                    }
                    else if (healthvalue1 <= CalculatedDamage)
                    {
                        isValue1Zero = true;
                    }
                    SinHumanSpriteBarValue = 300;  // max health value of this human
                    SinDecreaseHpHumanbarBy = (1f / (SinHumanSpriteBarValue / (float)CalculatedDamage));
                    humanBar1.transform.localScale = new Vector3(humanBar1.transform.localScale.x - SinDecreaseHpHumanbarBy, humanBar1.transform.localScale.y, humanBar1.transform.localScale.z);
                }
                else if (isValue1Zero == true)
                {
                    AfterAnyHumanDead(TargetHuman);
                }
            }
            else if (TargetHuman.name == "Human2")
            {
                if (!isValue2Zero)
                {
                    int healthvalue2 = int.Parse(HumanHealthValue2.text);
                    if (healthvalue2 >= CalculatedDamage)
                    {
                        HumanHealthValue2.text = (healthvalue2 - CalculatedDamage).ToString();
                    }
                    else if (healthvalue2 <= CalculatedDamage)
                    {
                        isValue2Zero = true;
                    }
                    SinHumanSpriteBarValue = 400;  // max health value of this human
                    SinDecreaseHpHumanbarBy = (1f / (SinHumanSpriteBarValue / (float)CalculatedDamage));
                    humanBar2.transform.localScale = new Vector3(humanBar2.transform.localScale.x - SinDecreaseHpHumanbarBy, humanBar2.transform.localScale.y, humanBar2.transform.localScale.z);
                }
                else if (isValue2Zero == true)
                {
                    AfterAnyHumanDead(TargetHuman);
                }
            }
            else if (TargetHuman.name == "Human3")
            {
                if (!isValue3Zero)
                {
                    int healthvalue3 = int.Parse(HumanHealthValue3.text);
                    if (healthvalue3 >= CalculatedDamage)
                    {
                        HumanHealthValue3.text = (healthvalue3 - CalculatedDamage).ToString();
                    }
                    else if (healthvalue3 <= CalculatedDamage)
                    {
                        isValue3Zero = true;
                    }
                    SinHumanSpriteBarValue = 300;  // max health value of this human
                    SinDecreaseHpHumanbarBy = (1f / (SinHumanSpriteBarValue / (float)CalculatedDamage));
                    humanBar3.transform.localScale = new Vector3(humanBar3.transform.localScale.x - SinDecreaseHpHumanbarBy, humanBar3.transform.localScale.y, humanBar3.transform.localScale.z);
                }
                else if (isValue3Zero == true)
                {
                    AfterAnyHumanDead(TargetHuman);
                }
            }
            float totalBarValue = (1 - decreaseTotalHumanbarBy);  //Calculating human total health amount based on each human  health value indeendently
            Totalhumanhealth.transform.GetChild(0).gameObject.GetComponent<UISprite>().fillAmount = totalBarValue; // setting the human bar sprite total value
        }
    }
}
