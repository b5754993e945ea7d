/*
 * Handles the train-launch buttons of a level: each Click method, when its button's object name
 * matches and no pause, help, loss or win state blocks it, spawns a train at SpwnPt, plays the
 * horn and starts a reload bar that Update refills over waitTime seconds. The static
 * ClickTrainCount is tracked so that every fifth launch is flagged as a fire train, and that
 * launch also spawns a fire particle that FireParticleDestroy removes ten seconds later. Many
 * flags are static and shared with other scripts, which is why Start resets them when the level
 * loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Vuforia;

public class SpawnTrain : MonoBehaviour {


    
    public GameObject Train1;
    public GameObject Train2;
    public GameObject FireTrainParticle;
    private GameObject LoadTrainBar1;
    private GameObject LoadTrainBar2;
    private GameObject TaskManager;
    private GameObject LoadTrainBar3;
    private GameObject LoadTrainBar4;
    public Transform SpwnPt;
    Vector3 particlePos;
    /// <summary>
    /// IsReachedN and LoadTrainN together lock button N from its spawn until its bar refills;
    /// _ishelpFlg and _ishelpFlg1 are static so other scripts can read them.
    /// </summary>
    public static bool IsReached1 , IsReached2 ,IsReached3, IsReached4, _ishelpFlg, _ishelpFlg1;
    bool LoadTrain1, LoadTrain2, LoadTrain3, LoadTrain4,flg,_isFire1,_isFire2,_isFire3,_isFire4 ;
    /// <summary>
    /// Seconds a reload bar takes to go from 0 to 1, read from the PlayerPrefs key "trainspeed" in
    /// Start.
    /// </summary>
    public static float waitTime;
    int Mission_No;
    UISprite BloodOnScreenImage;
    public static int ClickTrainCount, NoOfTrainCrashed;
    AudioSource trainHornSound;
    void Start () 
	{
        BloodOnScreenImage = GameObject.Find("BloodOnScreen").GetComponent<UISprite>();
        LoadTrainBar1 = GameObject.Find("LoadTrainBar1");
        // The active scene's name must be an integer, or int.Parse throws; the number chooses
        // which bars are looked up and where fire particles appear.
        Mission_No = int.Parse(SceneManager.GetActiveScene().name);
        PlayerPrefs.SetInt("MissionNo",Mission_No);
        // Bar 2 is looked up only from mission 2, and bars 3 and 4 only from mission 6, so Click2,
        // Click3 and Click4 need a scene at those missions to have a bar to reset.
        if (Mission_No > 1)
        {
            LoadTrainBar2 = GameObject.Find("LoadTrainBar2");
        }
        if (Mission_No>= 6)
        {
            LoadTrainBar3 = GameObject.Find("LoadTrainBar3");
            LoadTrainBar4 = GameObject.Find("LoadTrainBar4");
        }
        TaskManager = GameObject.Find("TextManager");
        trainHornSound = GetComponent<AudioSource>();
        // Static fields outlive a scene reload in Unity, so they are reset here for each level;
        // ClickTrainCount starts at 1, so the fourth launch brings it to 5.
        NoOfTrainCrashed = 0;
        ClickTrainCount = 1;
        IsReached1 = false;
        IsReached2 = false;
        IsReached3 = false;
        IsReached4 = false;
        LoadTrain1 = false;
        LoadTrain2 = false;
        LoadTrain3 = false;
        LoadTrain4 = false;
        _isFire1 = _isFire2 = _isFire3 = _isFire4 = false;
        flg = false;
        _ishelpFlg= _ishelpFlg1 = false;
        // The 6-second default is written only while "OnceSpeedTrain" is unset, so a speed stored
        // later survives restarts.
        if (PlayerPrefs.GetInt("OnceSpeedTrain")==0)
        {
            PlayerPrefs.SetFloat("trainspeed", 6f);
            PlayerPrefs.SetInt("OnceSpeedTrain",1);
        }
        waitTime = PlayerPrefs.GetFloat("trainspeed");
        print("speed of train...."+waitTime);
    }

    /// <summary>
    /// Hides the blood sprite half a second after Update starts this, then clears flg so a later
    /// MoveTrain._isBloodOnScreen can start it again.
    /// </summary>
    IEnumerator BloodOnScreen()
    {
        yield return new WaitForSeconds(0.5f);   
        BloodOnScreenImage.enabled = false;
        flg = false;
    }

   
  public void Click1()
	{
		// The name check lets only the button object called Click1 act, so the same script can sit
		// on every button. Unlike the other three, this one also requires
		// LoaderHelpScript._isHandHelp to be false.
		if(this.gameObject.name == "Click1" && _isFire1==false && PauseScript._isPaused == false && LoaderHelpScript._isHandHelp ==false && DefaultTrackableEventHandlerLevel.IsInActivelevels == false && IsReached1==false && LoadTrain1==false && TargetColliderReached.ReachedTarget == false && MoveTrain.IsTrainCollided == false && TaskManager.GetComponent<TaskManager>().IsWinner == false && TaskManager.GetComponent<TaskManager>().isStartGame==true)
        {
            // While TaskManager waits for help, the launch counts as the help step: it sets
            // _ishelpFlg, ends the wait and skips the fire check. If neither this nor ishelpOver
            // holds, the click does nothing.
            if(TaskManager.GetComponent<TaskManager>()._isWaitForHelp)
            {
                print("111111111111");
                _ishelpFlg = true;
                TaskManager.GetComponent<TaskManager>()._isWaitForHelp = false;
                ClickTrainCount = ClickTrainCount + 1;
                Instantiate(Train1, SpwnPt.position, Quaternion.Euler(0, 180, 0));
                trainHornSound.Play();
                LoadTrain1 = true;
                LoadTrainBar1.GetComponent<UISprite>().fillAmount = 0;
                IsReached1 = true;
                
            }
            else if(LoaderHelpScript.ishelpOver)
            {
                ClickTrainCount = ClickTrainCount + 1;
                Instantiate(Train1, SpwnPt.position, Quaternion.Euler(0, 180, 0));
                trainHornSound.Play();
                LoadTrain1 = true;
                LoadTrainBar1.GetComponent<UISprite>().fillAmount = 0;
                IsReached1 = true;
                // Mission 1 uses the origin, missions 2 and 3 one z offset, and every other
                // mission another; these are world positions, not offsets from SpwnPt.
                if (FireTrainInstantiate.isTrainFired == true)
                  {
                       if (Mission_No == 1)
                           {
                                 particlePos = new Vector3(0, 0, 0); 
                           }
                      else if (Mission_No == 2 || Mission_No == 3)
                           { 
                                 particlePos = new Vector3(0, 0, -4.14f);
                           }
                       else
                            {
                                  particlePos = new Vector3(0, 0, 1.69f);
                            }
                    GameObject obj = Instantiate(FireTrainParticle, particlePos, Quaternion.identity);
                    _isFire1 = true;
                    StartCoroutine(FireParticleDestroy(obj));
                }
            }
        }
	}
public void Click2()
    {
        if(this.gameObject.name == "Click2" && _isFire2 == false && PauseScript._isPaused==false && DefaultTrackableEventHandlerLevel.IsInActivelevels == false && IsReached2 == false   && LoadTrain2==false && TargetColliderReached.ReachedTarget == false && MoveTrain.IsTrainCollided == false && (TaskManager.GetComponent<TaskManager>().IsWinner == false && TaskManager.GetComponent<TaskManager>().isStartGame == true))
        {
            ClickTrainCount = ClickTrainCount + 1;
            if (PlayerPrefs.GetString("AR") == "ON")
			{

				// With AR on, the spawn point's y is overwritten to 4.4 and stays there for every
				// later launch from this point.
				SpwnPt.position = new Vector3(SpwnPt.position.x,4.4f,SpwnPt.position.z);
				Instantiate (Train1, SpwnPt.position, Quaternion.Euler (0, 180, 0));
			}
            else
            {
                Instantiate(Train1, SpwnPt.position, Quaternion.Euler(0, 180, 0));

            }
            trainHornSound.Play();
            LoadTrain2 = true;
            LoadTrainBar2.GetComponent<UISprite>().fillAmount = 0;
            IsReached2 = true;
            if (FireTrainInstantiate.isTrainFired == true)
            {
                // Mission 9, and mission 10 with AR off, drop the particle to y = -5; every other
                // case keeps y at 0.
                if (Mission_No == 9 || (Mission_No == 10 && PlayerPrefs.GetString("AR") == "OFF"))
                 {
                      particlePos = new Vector3(0, -5, -15.59f);
                 }
                else
                {
                     particlePos = new Vector3(0, 0,-15.59f);
                }
                GameObject obj = Instantiate(FireTrainParticle, particlePos, Quaternion.Euler(19.71f, 0, 0));
                _isFire2 = true;
                StartCoroutine(FireParticleDestroy(obj));
            }
        }
    }
    public void Click3()
    {
        if(this.gameObject.name == "Click3" && _isFire3 == false && PauseScript._isPaused==false && DefaultTrackableEventHandlerLevel.IsInActivelevels == false && IsReached3 == false  && LoadTrain3==false && TargetColliderReached.ReachedTarget == false && MoveTrain.IsTrainCollided == false && TaskManager.GetComponent<TaskManager>().IsWinner == false && TaskManager.GetComponent<TaskManager>().isStartGame == true)
        {
            ClickTrainCount = ClickTrainCount + 1;
            if (PlayerPrefs.GetString("AR") == "ON")
            {

                SpwnPt.position = new Vector3(SpwnPt.position.x, 4.4f, SpwnPt.position.z);
                Instantiate(Train2, SpwnPt.position, Quaternion.Euler(0, 90, 0));
            }
            else
            {
                Instantiate(Train2, SpwnPt.position, Quaternion.Euler(0, 90, 0));

            }
            LoadTrain3 = true;
            // LoadTrainBar3 is found only in missions 6 and above, so this line needs such a
            // mission.
            LoadTrainBar3.GetComponent<UISprite>().fillAmount = 0;
            IsReached3 = true;
            trainHornSound.Play();
            if (FireTrainInstantiate.isTrainFired == true)
            {	
				if (Mission_No == 9 || (Mission_No == 10 && PlayerPrefs.GetString("AR") == "OFF"))
				{
					particlePos = new Vector3(-11.63f, -5, -4.02f);
				}
				else
				{
					particlePos = new Vector3(-11.63f, 0,-4.02f);
				}
                GameObject obj = Instantiate(FireTrainParticle, particlePos, Quaternion.Euler(0, 90, 0));
                _isFire3 = true;
                StartCoroutine(FireParticleDestroy(obj));
            }
        }
    }
    public void Click4()
    {
        if(this.gameObject.name == "Click4" && _isFire4 == false && PauseScript._isPaused==false && DefaultTrackableEventHandlerLevel.IsInActivelevels == false && IsReached4 == false  && LoadTrain4 == false && TargetColliderReached.ReachedTarget == false && MoveTrain.IsTrainCollided == false && TaskManager.GetComponent<TaskManager>().IsWinner == false && TaskManager.GetComponent<TaskManager>().isStartGame == true)
        {
            ClickTrainCount = ClickTrainCount + 1;
            if (PlayerPrefs.GetString("AR") == "ON")
            {
                SpwnPt.position = new Vector3(SpwnPt.position.x,4.4f,SpwnPt.position.z);
                Instantiate(Train2, SpwnPt.position, Quaternion.Euler(0, 90, 0));
            }
            else
            {
                Instantiate(Train2, SpwnPt.position, Quaternion.Euler(0, 90, 0));

            }
            trainHornSound.Play();
            LoadTrain4 = true;
            LoadTrainBar4.GetComponent<UISprite>().fillAmount = 0;
            IsReached4 = true;
            if (FireTrainInstantiate.isTrainFired == true)
                {
                       if (Mission_No == 9 || (Mission_No==10 && PlayerPrefs.GetString("AR") == "OFF"))
                       {
                             particlePos = new Vector3(22.75f, -5, 0);
                       }
                      else
                      {
                             particlePos = new Vector3(22.75f, 0, 0);
                      }
                    GameObject obj = Instantiate(FireTrainParticle, particlePos, Quaternion.Euler(-5.3f, 90, 0));
                    _isFire4 = true;
                    StartCoroutine(FireParticleDestroy(obj));
                }
            }
        
    }
     void Update ()
	{ if(MoveTrain._isBloodOnScreen  && flg == false)
        {
            StartCoroutine(BloodOnScreen());
            flg = true;
        }
       // The flag is raised while the count is a multiple of 5. For example, the fourth launch
       // makes the count 5, and the fifth launch then burns and raises the count to 6, so once
       // FireParticleDestroy clears the flag, Update does not set it again.
       if (ClickTrainCount % 5 == 0)
        {
            FireTrainInstantiate.isTrainFired = true;
        }
        if (LoadTrain1 == true && TaskManager.GetComponent<TaskManager>().IsWinner == false && PauseScript._isPaused == false)
        {
            // Adding deltaTime / waitTime each frame fills the bar in waitTime seconds; with the
            // default 6 at 60 frames per second that is about 0.0028 per frame. Pausing or winning
            // freezes the bar.
            LoadTrainBar1.GetComponent<UISprite>().fillAmount += (1.0f / waitTime) * Time.deltaTime;
            // A full bar unlocks button 1 again, resets the bar and sets _ishelpFlg1; of the four
            // bars, only this one sets a help flag.
            if (LoadTrainBar1.GetComponent<UISprite>().fillAmount == 1)
            {
                _ishelpFlg1 = true;
                IsReached1 = false;
                LoadTrain1 = false;
                LoadTrainBar1.GetComponent<UISprite>().fillAmount = 0;
            }
        }
        
        if (LoadTrain2 == true && TaskManager.GetComponent<TaskManager>().IsWinner == false && PauseScript._isPaused == false)
        {
            LoadTrainBar2.GetComponent<UISprite>().fillAmount += (1.0f / waitTime) * Time.deltaTime;
            if (LoadTrainBar2.GetComponent<UISprite>().fillAmount == 1)
            {
                IsReached2 = false;
                LoadTrain2 = false;
                LoadTrainBar2.GetComponent<UISprite>().fillAmount = 0;
            }
        }
        if (LoadTrain3 == true && TaskManager.GetComponent<TaskManager>().IsWinner == false && PauseScript._isPaused == false)
        {
           
            LoadTrainBar3.GetComponent<UISprite>().fillAmount += (1.0f / waitTime) * Time.deltaTime;
           
            if (LoadTrainBar3.GetComponent<UISprite>().fillAmount == 1)
            {
                IsReached3 = false;
                LoadTrain3 = false;
                LoadTrainBar3.GetComponent<UISprite>().fillAmount = 0;
            }
        }

        if (LoadTrain4 == true && TaskManager.GetComponent<TaskManager>().IsWinner == false && PauseScript._isPaused == false)
        {
            LoadTrainBar4.GetComponent<UISprite>().fillAmount += (1.0f / waitTime) * Time.deltaTime;
            if (LoadTrainBar4.GetComponent<UISprite>().fillAmount == 1)
            {
                IsReached4 = false;
                LoadTrain4 = false;
                LoadTrainBar4.GetComponent<UISprite>().fillAmount = 0;
            }
        }
       
    }
    /// <summary>
    /// Waits 0.1 s and clears the shared fire flag, so only a launch inside that window burns.
    /// After 10 more seconds it clears every _isFire flag that is set, not only the one for this
    /// particle, and destroys the particle.
    /// </summary>
    IEnumerator FireParticleDestroy(GameObject obj)
    {
        yield return new WaitForSeconds(0.1f);
        FireTrainInstantiate.isTrainFired = false;
        yield return new WaitForSeconds(10f);
        if(_isFire1)
        {
            _isFire1 = false;
        }
       if(_isFire2)
        {
            _isFire2 = false;
        }
        if (_isFire3)
        {
            _isFire3 = false;
        }
        if (_isFire4)
        {
            _isFire4 = false;
        }

        Destroy(obj);
    }
}
