/*
 * Runs one mission's match state in a Unity scene. Start looks up its HUD and popup objects by
 * name, reads the level number from the scene name and sets the human and zombie pools to 1000
 * each. Each frame, Update turns the pools into percentages, a zombie fill bar and a countdown,
 * then sets isFailed or IsWinner from the pools, the three human objects and the timer flag. On a
 * later frame it reacts once to each flag: it freezes animators, plays a sound and starts a
 * coroutine that slides in a result popup and pops its skull icons one by one. A win raises
 * "open_level" in PlayerPrefs, and the complete popup adds coins for each remaining human child.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class TaskManager : MonoBehaviour
{

    /// <summary>
    /// The two pools are on a 0–1000 scale, because Update divides them by 1000 to get percentages
    /// and fill amounts. Start never gives timer a value, so showTime counts down from whatever it
    /// already holds.
    /// </summary>
    public float totalZombieValue, totalhumanValue, timer;
    /// <summary>
    /// Found by name in Start. Update treats all three being null as a loss; Unity's == null is
    /// also true for destroyed objects.
    /// </summary>
    GameObject human1, human2, human3;
    /// <summary>
    /// Found by name in Start, which does not check the results. Any name that is missing or
    /// inactive in the scene makes the chained GetComponent calls there throw.
    /// </summary>
    private GameObject totalZombieHealth, MissionComplete, MissionFail, transparent, All_Humans, IntroduceZombie, youSkulls, zombieSkulls, youSkulls_cmplt, zombieSkulls_cmplt,modebtn_cmplt,modebtn_fail,shop_btn_fail,shop_btn_cmplt;
    /// <summary>
    /// These are not looked up in Start, so they must already be set before either popup coroutine
    /// moves them.
    /// </summary>
    public GameObject failText, cmpltText, Retry_btn_fail, next_btn_cmplt;
    TextMesh HumanHealthValue1, HumanHealthValue2, HumanHealthValue3, TotalHumanHealthValue;
    private UILabel humanPercentage, Human_percent_fail, Zombie_percent_fail, Human_percent_cmplt, Zombie_percent_cmplt, mission_name;
    private UISprite ZombieImage, humanHealth, zombieHealth, heart1_Fail, heart2_Fail, heart1_cmplt, heart2_cmplt;
    public UILabel zombieCount, zombieIntroLabel;
    private UILabel UITimer, zombiePercentage, totalZombievalueLabel;
    private float minutes, seconds, zombiePercentCalculate, humanPercentCalculate;
    private string IntroText;
    public int KillZombies;
    /// <summary>
    /// blinkFrames counts frames between timer colour swaps in showTime. level_no is the scene name
    /// parsed as an integer.
    /// </summary>
    int blinkFrames, level_no;
    /// <summary>
    /// Static, so it outlives a scene reload; Start resets it to 0, and Update writes it to
    /// zombieCount every frame.
    /// </summary>
    public static int noOfZombies;
    /// <summary>
    /// IsWinner and isFailed are the outcome flags. isStartGame lets showTime run, and
    /// _isWaitForHelp, once true, stops it.
    /// </summary>
    public bool IsWinner, isFailed, isStartGame, _isWaitForHelp;
    public static bool IsIntroduceOver;
    /// <summary>
    /// flg and isOnce let the win and fail reactions run only once. colorChange holds the phase of
    /// the timer blink. _isTime turns true when the countdown reaches zero. _ishelpneedTarget being
    /// false means the intro coroutine has yet to start.
    /// </summary>
    bool flg, isOnce = false, isShowText, colorChange = false, _isTime = false,_ishelpneedTarget = false;
    /// <summary>
    /// Children 0, 4 and 6 of the "Sounds" object, in that order. Each one must carry an
    /// AudioSource.
    /// </summary>
    AudioSource bgSound,winSound,LoseSound;

    /// <summary>
    /// Must complete before Update, because every reference that Update and the coroutines use is
    /// set here.
    /// </summary>
    void Start()
    {

        human1 = GameObject.Find("Human1");
        human2 = GameObject.Find("Human2");
        human3 = GameObject.Find("Human3");
        All_Humans = GameObject.Find("Human_char");
        IntroduceZombie = GameObject.Find("IntroduceZombie");
        ZombieImage = IntroduceZombie.transform.GetChild(1).gameObject.GetComponent<UISprite>();
        UITimer = GameObject.Find("Timer").GetComponent<UILabel>();
        transparent = GameObject.Find("Transparent");
        MissionComplete = GameObject.Find("MissionComplete");
        MissionFail = GameObject.Find("MissionFailed");
        Human_percent_fail = GameObject.Find("YouPercent_fail").GetComponent<UILabel>();
        Zombie_percent_fail = GameObject.Find("ZombiePercent_fail").GetComponent<UILabel>();
        Human_percent_cmplt = GameObject.Find("YouPercent_cmplt").GetComponent<UILabel>();
        Zombie_percent_cmplt = GameObject.Find("ZombiePercent_cmplt").GetComponent<UILabel>();
        modebtn_cmplt = GameObject.Find("ModePageBtn_cmplt");
        modebtn_fail = GameObject.Find("ModePagebtn_fail");
        shop_btn_cmplt = GameObject.Find("Shop_cmplt");
        shop_btn_fail = GameObject.Find("Shop_fail");
        youSkulls = GameObject.Find("YouSkulls");
        zombieSkulls = GameObject.Find("ZombieSkulls");
        youSkulls_cmplt = GameObject.Find("YouSkulls_cmplt");
        zombieSkulls_cmplt = GameObject.Find("ZombieSkulls_cmplt");
        humanHealth = GameObject.Find("TotalHumanBar").GetComponent<UISprite>();
        heart1_Fail = GameObject.Find("heart1_fail").GetComponent<UISprite>();
        heart2_Fail = GameObject.Find("heart2_fail").GetComponent<UISprite>();
        heart1_cmplt = GameObject.Find("heart1_cmplt").GetComponent<UISprite>();
        heart2_cmplt = GameObject.Find("heart2_cmplt").GetComponent<UISprite>();
        zombieHealth = GameObject.Find("TotalZombieBar").GetComponent<UISprite>();
        totalZombieHealth = GameObject.Find("TotalZombieHealth");
        totalZombievalueLabel = GameObject.Find("TotalZombieValue").GetComponent<UILabel>();
        zombiePercentage = GameObject.Find("zombiePercentage").GetComponent<UILabel>();
        humanPercentage = GameObject.Find("humanPercentage").GetComponent<UILabel>();
        // int.Parse throws a FormatException if the scene name is not an integer. level_no sets
        // the mission label, the "gamestart" key, the intro text and whether the level 1–20
        // outcome rules apply.
        level_no = int.Parse(SceneManager.GetActiveScene().name);
        mission_name = GameObject.Find("task").GetComponent<UILabel>();
        mission_name.text = "Mission - " + level_no;
        // The overlay stays hidden until Update finds an outcome.
        transparent.GetComponent<UISprite>().enabled = false;
        bgSound = GameObject.Find("Sounds").transform.GetChild(0).GetComponent<AudioSource>();
        winSound = GameObject.Find("Sounds").transform.GetChild(4).GetComponent<AudioSource>();
        LoseSound = GameObject.Find("Sounds").transform.GetChild(6).GetComponent<AudioSource>();
        // GetInt returns 0 for a missing key, so a level played for the first time takes this
        // branch. Only level 1 sets flags here. Other levels keep _ishelpneedTarget at its default
        // of false and IsIntroduceOver at its last static value. Either way the intro will start
        // from Update.
        if(PlayerPrefs.GetInt("gamestart"+level_no)==0) {
            if(level_no==1) {
                _ishelpneedTarget = false;
                IsIntroduceOver = false;           
            }

        }
        else if(PlayerPrefs.GetInt("gamestart"+level_no)==1) {
            if(level_no==1) {
                isStartGame = true;
            }
            IsIntroduceOver = true;
            _ishelpneedTarget = true;
            

        }

        // These resets run after the PlayerPrefs branch and leave isStartGame, IsIntroduceOver and
        // _ishelpneedTarget alone, so the branch's choices stand.
        IsWinner = false;
        flg = false;
        isFailed = false;
        isOnce = false;
        isShowText = false;
        colorChange = false;
        _isTime = false;
        _isWaitForHelp = false;
        noOfZombies = 0;
        minutes = 0;
        seconds = 0;
        blinkFrames = 0;
        // 1000 must match the divisor that Update and its percentage maths use.
        totalZombieValue = 1000;
        totalhumanValue = 1000;

    }
   

    /// <summary>
    /// Started once by Update. Shows the level text, then after 1 s marks the intro over and, on
    /// level 1, enables the timer. Ten seconds later, on level 1 only, it sets _isWaitForHelp, and
    /// that stops showTime from then on.
    /// </summary>
    IEnumerator ZombieIntroduce()
    {
        zombieIntroLabel.text = IntroductionText(level_no);
        yield return new WaitForSeconds(1f);
        IsIntroduceOver = true;

        if(int.Parse(SceneManager.GetActiveScene().name)==1) {
            isStartGame = true;
        }
        yield return new WaitForSeconds(10f);
        if(int.Parse(SceneManager.GetActiveScene().name)==1) {
            _isWaitForHelp = true;
        }
    }

    /// <summary>
    /// Plays in order: fill the popup, slide it to x = 0 at its current y, drop the text to y 0.75,
    /// then raise the three buttons to y −0.5, spaced 0.5 s apart. Then zombie skulls pop before
    /// the player's skulls, each pop about 0.6 s after the last. The whole run takes about 6.4 s.
    /// </summary>
    IEnumerator MissionFailCall()
    {
        yield return new WaitForSeconds(0.01f);
        ShowTextOnFailPopup();
        iTween.MoveTo(MissionFail, iTween.Hash("position", new Vector3(0, MissionFail.transform.position.y, 0), "time", 0.2f, "easetype", iTween.EaseType.easeOutElastic));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(failText, iTween.Hash("position", new Vector3(failText.transform.position.x, 0.75f, 0f), "time", 0.4f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(Retry_btn_fail, iTween.Hash("position", new Vector3(Retry_btn_fail.transform.position.x, -0.5f, 0f), "time", 0.4f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(modebtn_fail, iTween.Hash("position", new Vector3(modebtn_fail.transform.position.x, -0.5f, 0f), "time", 0.4f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(shop_btn_fail, iTween.Hash("position", new Vector3(shop_btn_fail.transform.position.x, -0.5f, 0f), "time", 0.4f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(1f);
        // Only skulls that Skulls_Show_Fail left active are popped. ScaleFrom starts each one at
        // 3× and ScaleTo with time 0 then sets scale 1.
        if (zombieSkulls.transform.GetChild(0).gameObject.activeInHierarchy)
        {
            iTween.ScaleFrom(zombieSkulls.transform.GetChild(0).gameObject, iTween.Hash("scale", new Vector3(3, 3, 3), "time", 0.01f, "easetype", iTween.EaseType.easeInOutBounce));
            iTween.ScaleTo(zombieSkulls.transform.GetChild(0).gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0f, "easetype", iTween.EaseType.easeInOutBounce));
        }
        yield return new WaitForSeconds(0.6f);
        if (zombieSkulls.transform.GetChild(1).gameObject.activeInHierarchy)
        {
            iTween.ScaleFrom(zombieSkulls.transform.GetChild(1).gameObject, iTween.Hash("scale", new Vector3(3, 3, 3), "time", 0.01f, "easetype", iTween.EaseType.easeInOutBounce));
            iTween.ScaleTo(zombieSkulls.transform.GetChild(1).gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0f, "easetype", iTween.EaseType.easeInOutBounce));
        }
        yield return new WaitForSeconds(0.6f);
        if (zombieSkulls.transform.GetChild(2).gameObject.activeInHierarchy)
        {
            iTween.ScaleFrom(zombieSkulls.transform.GetChild(2).gameObject, iTween.Hash("scale", new Vector3(3, 3, 3), "time", 0.01f, "easetype", iTween.EaseType.easeInOutBounce));
            iTween.ScaleTo(zombieSkulls.transform.GetChild(2).gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0f, "easetype", iTween.EaseType.easeInOutBounce));
        }
        yield return new WaitForSeconds(1f);
        if (youSkulls.transform.GetChild(0).gameObject.activeInHierarchy)
        {
            iTween.ScaleFrom(youSkulls.transform.GetChild(0).gameObject, iTween.Hash("scale", new Vector3(3, 3, 3), "time", 0.2f, "easetype", iTween.EaseType.easeInOutBounce));
            iTween.ScaleTo(youSkulls.transform.GetChild(0).gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0f, "easetype", iTween.EaseType.easeInOutBounce));
        }
        yield return new WaitForSeconds(0.6f);
        if (youSkulls.transform.GetChild(1).gameObject.activeInHierarchy)
        {
            iTween.ScaleFrom(youSkulls.transform.GetChild(1).gameObject, iTween.Hash("scale", new Vector3(3, 3, 3), "time", 0.2f, "easetype", iTween.EaseType.easeInOutBounce));
            iTween.ScaleTo(youSkulls.transform.GetChild(1).gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0f, "easetype", iTween.EaseType.easeInOutBounce));
        }
        yield return new WaitForSeconds(0.6f);
        if (youSkulls.transform.GetChild(2).gameObject.activeInHierarchy)
        {
            iTween.ScaleFrom(youSkulls.transform.GetChild(2).gameObject, iTween.Hash("scale", new Vector3(3, 3, 3), "time", 0.2f, "easetype", iTween.EaseType.easeInOutBounce));
            iTween.ScaleTo(youSkulls.transform.GetChild(2).gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0f, "easetype", iTween.EaseType.easeInOutBounce));
        }
    }


    /// <summary>
    /// Same choreography as the fail popup, with two changes: the popup is filled before the first
    /// yield, in the frame the coroutine starts, and the player's skulls pop before the zombie
    /// skulls.
    /// </summary>
    IEnumerator MissionCompleteCall()
    {
        // This call also adds the coins, inside Skulls_Show_cmplt.
        ShowTextOnCompletePopup();
        yield return new WaitForSeconds(0.01f);
        iTween.MoveTo(MissionComplete, iTween.Hash("position", new Vector3(0, MissionComplete.transform.position.y, 0), "time", 0.2f, "easetype", iTween.EaseType.easeOutElastic));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(cmpltText, iTween.Hash("position", new Vector3(cmpltText.transform.position.x, 0.75f, 0f), "time", 0.4f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(next_btn_cmplt, iTween.Hash("position", new Vector3(next_btn_cmplt.transform.position.x, -0.5f, 0f), "time", 0.4f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(modebtn_cmplt, iTween.Hash("position", new Vector3(modebtn_cmplt.transform.position.x, -0.5f, 0f), "time", 0.4f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(shop_btn_cmplt, iTween.Hash("position", new Vector3(shop_btn_cmplt.transform.position.x, -0.5f, 0f), "time", 0.4f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(1f);
        if (youSkulls_cmplt.transform.GetChild(0).gameObject.activeInHierarchy)
        {
            iTween.ScaleFrom(youSkulls_cmplt.transform.GetChild(0).gameObject, iTween.Hash("scale", new Vector3(3, 3, 3), "time", 0.2f, "easetype", iTween.EaseType.easeInOutBounce));
            iTween.ScaleTo(youSkulls_cmplt.transform.GetChild(0).gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0f, "easetype", iTween.EaseType.easeInOutBounce));
        }
        yield return new WaitForSeconds(0.6f);
        if (youSkulls_cmplt.transform.GetChild(1).gameObject.activeInHierarchy)
        {
            iTween.ScaleFrom(youSkulls_cmplt.transform.GetChild(1).gameObject, iTween.Hash("scale", new Vector3(3, 3, 3), "time", 0.2f, "easetype", iTween.EaseType.easeInOutBounce));
            iTween.ScaleTo(youSkulls_cmplt.transform.GetChild(1).gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0f, "easetype", iTween.EaseType.easeInOutBounce));
        }
        yield return new WaitForSeconds(0.6f);
        if (youSkulls_cmplt.transform.GetChild(2).gameObject.activeInHierarchy)
        {
            iTween.ScaleFrom(youSkulls_cmplt.transform.GetChild(2).gameObject, iTween.Hash("scale", new Vector3(3, 3, 3), "time", 0.2f, "easetype", iTween.EaseType.easeInOutBounce));
            iTween.ScaleTo(youSkulls_cmplt.transform.GetChild(2).gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0f, "easetype", iTween.EaseType.easeInOutBounce));
        }
        yield return new WaitForSeconds(1f);
        if (zombieSkulls_cmplt.transform.GetChild(0).gameObject.activeInHierarchy)
        {
            iTween.ScaleFrom(zombieSkulls_cmplt.transform.GetChild(0).gameObject, iTween.Hash("scale", new Vector3(3, 3, 3), "time", 0.2f, "easetype", iTween.EaseType.easeInOutBounce));
            iTween.ScaleTo(zombieSkulls_cmplt.transform.GetChild(0).gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0f, "easetype", iTween.EaseType.easeInOutBounce));
        }
        yield return new WaitForSeconds(0.6f);
        if (zombieSkulls_cmplt.transform.GetChild(1).gameObject.activeInHierarchy)
        {
            iTween.ScaleFrom(zombieSkulls_cmplt.transform.GetChild(1).gameObject, iTween.Hash("scale", new Vector3(3, 3, 3), "time", 0.2f, "easetype", iTween.EaseType.easeInOutBounce));
            iTween.ScaleTo(zombieSkulls_cmplt.transform.GetChild(1).gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0f, "easetype", iTween.EaseType.easeInOutBounce));
        }
        yield return new WaitForSeconds(0.6f);
        if (zombieSkulls_cmplt.transform.GetChild(2).gameObject.activeInHierarchy)
        {
            iTween.ScaleFrom(zombieSkulls_cmplt.transform.GetChild(2).gameObject, iTween.Hash("scale", new Vector3(3, 3, 3), "time", 0.2f, "easetype", iTween.EaseType.easeInOutBounce));
            iTween.ScaleTo(zombieSkulls_cmplt.transform.GetChild(2).gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0f, "easetype", iTween.EaseType.easeInOutBounce));
        }
    }


    /// <summary>
    /// The order of steps matters. The win and fail reactions run before the outcome rules at the
    /// bottom, so a flag set at the bottom is acted on in the next frame. By then the HUD block has
    /// stopped updating the percentages that the popups display.
    /// </summary>
    void Update()
    {
        zombieCount.text = " " + noOfZombies;
        // The intro starts only when no level-activity flag and no pause flag is set. isStartGame
        // is cleared first so the timer waits. Setting _ishelpneedTarget keeps this coroutine from
        // starting more than once.
        if (!_ishelpneedTarget && !Vuforia.DefaultTrackableEventHandlerLevel.IsInActivelevels && !PauseScript._isPaused) {
            isStartGame = false;
            StartCoroutine(ZombieIntroduce());
            _ishelpneedTarget = true;

        }

        // This loss rule applies on every level, including those outside 1–20.
        if (human1 == null && human2 == null && human3 == null && (!isFailed))
        {
            isFailed = true;
        }

        // isOnce lets this run only once. Freezing stops tagged zombies and surviving humans from
        // advancing, because StartPlayback puts each Animator into playback mode.
        if (isFailed && (!isOnce))
        {
            transparent.GetComponent<UISprite>().enabled = true;
            StartCoroutine(MissionFailCall());
            // FindGameObjectsWithTag returns only active objects. Each of them must carry an
            // Animator, or GetComponent returns null and the call throws.
            GameObject[] objs = GameObject.FindGameObjectsWithTag("zombie");
           
            for (int i = 0; i < objs.Length; i++)
            {
                objs[i].GetComponent<Animator>().StartPlayback();
            }

            if (human1 != null)
            {
                human1.GetComponent<Animator>().StartPlayback();
            }
            

            if (human2 != null)
            {
                human2.GetComponent<Animator>().StartPlayback();
            }


            if (human3 != null)
            {
                human3.GetComponent<Animator>().StartPlayback();
            }

            
            LoseSound.Play();
            isOnce = true;
        }

        // flg makes this block run once per win. The unlocked level is raised only if level_no+1
        // exceeds the stored "open_level", so replaying an earlier mission never lowers progress.
        if ((IsWinner == true) && (flg == false))
        {
            transparent.GetComponent<UISprite>().enabled = true;
            if ((level_no + 1) > PlayerPrefs.GetInt("open_level"))
            {
                PlayerPrefs.SetInt("open_level", level_no + 1);
            }
            StartCoroutine(MissionCompleteCall());
            // Same freeze as the fail path. Objects tagged "zombie" must carry an Animator here
            // too.
            GameObject[] objs = GameObject.FindGameObjectsWithTag("zombie");

            for (int i = 0; i < objs.Length; i++)
            {
                objs[i].GetComponent<Animator>().StartPlayback();
            }

            if (human1 != null)
            {
                human1.GetComponent<Animator>().StartPlayback();
            }


            if (human2 != null)
            {
                human2.GetComponent<Animator>().StartPlayback();
            }


            if (human3 != null)
            {
                human3.GetComponent<Animator>().StartPlayback();
            }
            winSound.Play();
            flg = true;
        }

        // Stops refreshing once an outcome is set, so the popups show the last values computed
        // here. For example, totalhumanValue 735 gives 73.5%. Only the zombie percentage is
        // clamped at 0, so a human pool of −50 shows −5%.
        if (!isShowText && !IsWinner && !isFailed)
        {
            humanPercentCalculate = (totalhumanValue * 100) / 1000;
            humanPercentage.text = humanPercentCalculate.ToString() + "%";

            zombiePercentCalculate = (totalZombieValue * 100) / 1000;
            if (zombiePercentCalculate < 0f)
            {
                zombiePercentCalculate = 0f;
            }
            zombiePercentage.text = zombiePercentCalculate.ToString() + "%";

            // The three steps reduce to totalZombieValue / 1000. For example, a pool of 400 gives
            // a fill of 1 − 0.6 = 0.4.
            float DiffOfZombie = 1000 - totalZombieValue;

            float percent = DiffOfZombie / 1000;

            float percent1 = (1f - percent);

            totalZombieHealth.transform.GetChild(0).gameObject.GetComponent<UISprite>().fillAmount = percent1;

            totalZombievalueLabel.text = totalZombieValue.ToString();
        }

        // The countdown advances only while every external pause, help, target, train, tracking
        // and win flag allows it. When any of them is set, the timer holds its value.
        if (isStartGame && !PauseScript._isPaused && !LoaderHelpScript._isHandHelp && !_isWaitForHelp && !TargetColliderReached.ReachedTarget && !MoveTrain.IsTrainCollided && !IsWinner && !Vuforia.DefaultTrackableEventHandlerLevel.IsInActivelevels)
        {
            showTime();
        }
        // Outside levels 1–20 nothing here sets an outcome. Such levels end only when all three
        // humans are gone.
        if ((level_no >= 1 && level_no <= 20) ) {
            if (totalhumanValue > 0 && totalZombieValue > 0) {
                // Applies only once the timer has run out and both pools are still positive. The
                // percentages are the ones computed above in this frame. For example, human 60
                // against zombie 45 wins, and 60 against 60 fails, because a tie counts as a loss.
                if (_isTime && humanPercentCalculate > zombiePercentCalculate) {
                    IsWinner = true;

                }
                else if (_isTime && humanPercentCalculate < zombiePercentCalculate) {
                    isFailed = true;
                }

                else if (_isTime && humanPercentCalculate == zombiePercentCalculate) {
                    isFailed = true;
                }
            }


            // These two checks run after the timed comparison in the same frame. A mission already
            // failed, or failed in this frame, is not won as well.
            if (totalhumanValue <= 0) {
                isFailed = true;
            }

            if (totalZombieValue <= 0 && !isFailed) {
                IsWinner = true;
            }
        }
    }

    /// <summary>
    /// Divides by 100 to turn percentages into fill amounts; for example, 73.5% gives a heart fill
    /// of 0.735. Then it sets which skulls are active before the coroutine pops them.
    /// </summary>
    private void ShowTextOnFailPopup()
    {
        Human_percent_fail.text = humanPercentCalculate.ToString() + "%";
        Zombie_percent_fail.text = zombiePercentCalculate.ToString() + "%";
        heart1_Fail.fillAmount = humanPercentCalculate / 100f;
        heart2_Fail.fillAmount = zombiePercentCalculate / 100f;
        Skulls_Show_Fail();
    }
    private void ShowTextOnCompletePopup()
    {
        Zombie_percent_cmplt.text = zombiePercentCalculate.ToString() + "%";
        Human_percent_cmplt.text = humanPercentCalculate.ToString() + "%";
        heart1_cmplt.fillAmount = humanPercentCalculate / 100f;
        heart2_cmplt.fillAmount = zombiePercentCalculate / 100f;
        Skulls_Show_cmplt();
    }

    /// <summary>
    /// Called each frame while Update allows it. The timer goes down only while it is ≥ 0, so it
    /// can end just below zero and then stay there.
    /// </summary>
    public void showTime()
    {

        if (timer >= 0f)
        {
            timer -= Time.deltaTime;
        }

        // The cast applies to timer before the division, so both values are truncated whole
        // numbers. For example, 125.7 gives 2 and 5, shown as "02:05", and 615 gives "10:15".
        // These locals hide the float fields of the same names, which stay 0.
        var minutes = (int)timer / 60;
        var seconds = (int)timer - 60 * minutes;

        string showTime = string.Empty;
        if (minutes <= 9)
        {
            if (seconds > 9)
            {
                showTime = "0" + minutes + ":" + seconds;
            }
            else
            {
                showTime = "0" + minutes + ":0" + seconds;
            }
        }
        else
        {
            if (seconds > 9)
            {
                showTime = "" + minutes + ":" + seconds;
            }
            else
            {
                showTime = "" + minutes + ":0" + seconds;
            }
        }
        UITimer.text = showTime.ToString();

        // _isTime is never cleared after this except in Start, so the timed outcome check in
        // Update keeps firing.
        if (timer <= 0)
        {
            _isTime = true;
        }
        else if (timer < 11f)
        {
            if (!colorChange)
            {
                if (blinkFrames > 10)
                {
                    UITimer.color = Color.black;
                    colorChange = true;
                    blinkFrames = 0;
                }
                blinkFrames++;
            }
            else
            {
                if (blinkFrames > 10)
                {
                    UITimer.color = Color.red;
                    colorChange = false;
                    blinkFrames = 0;
                }
                blinkFrames++;
            }
        }
    }

    
    /// <summary>
    /// The player's skulls follow how many children All_Humans has. 0 children, or a human
    /// percentage at or below 0, shows none. 1, 2 or 3 children show that many, starting from child
    /// 0. More than 3 leaves the skulls as they were.
    /// </summary>
    private void Skulls_Show_Fail()
    {
        print("fail...human left..." + All_Humans.transform.childCount);
        if (All_Humans.transform.childCount == 0 || humanPercentCalculate <= 0f)
        {
            youSkulls.transform.GetChild(2).gameObject.SetActive(false);
            youSkulls.transform.GetChild(1).gameObject.SetActive(false);
            youSkulls.transform.GetChild(0).gameObject.SetActive(false);
        }
        else if (All_Humans.transform.childCount == 1)
        {
            youSkulls.transform.GetChild(2).gameObject.SetActive(false);
            youSkulls.transform.GetChild(1).gameObject.SetActive(false);
            youSkulls.transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (All_Humans.transform.childCount == 2)
        {
            youSkulls.transform.GetChild(2).gameObject.SetActive(false);
            youSkulls.transform.GetChild(1).gameObject.SetActive(true);
            youSkulls.transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (All_Humans.transform.childCount == 3)
        {
            youSkulls.transform.GetChild(2).gameObject.SetActive(true);
            youSkulls.transform.GetChild(1).gameObject.SetActive(true);
            youSkulls.transform.GetChild(0).gameObject.SetActive(true);
        }

        // Below 33% shows no zombie skulls, below 67% shows one, below 100% shows two. At 100% or
        // above, no branch matches and the skulls keep their current state.
        if (zombiePercentCalculate < 33f)
        {
            zombieSkulls.transform.GetChild(2).gameObject.SetActive(false);
            zombieSkulls.transform.GetChild(1).gameObject.SetActive(false);
            zombieSkulls.transform.GetChild(0).gameObject.SetActive(false);
        }
        else if (zombiePercentCalculate < 67f)
        {
            zombieSkulls.transform.GetChild(2).gameObject.SetActive(false);
            zombieSkulls.transform.GetChild(1).gameObject.SetActive(false);
            zombieSkulls.transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (zombiePercentCalculate < 100f)
        {
            zombieSkulls.transform.GetChild(2).gameObject.SetActive(false);
            zombieSkulls.transform.GetChild(1).gameObject.SetActive(true);
            zombieSkulls.transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Sets the same skulls as the fail version and also adds 50 coins per All_Humans child to
    /// "TotalCoins". For example, 2 children add 100. The first branch still pays for any children
    /// when the human percentage is at or below 0. More than 3 children pays nothing.
    /// </summary>
    private void Skulls_Show_cmplt()
    {
        if (All_Humans.transform.childCount == 0 || humanPercentCalculate <= 0f)
        {
            youSkulls_cmplt.transform.GetChild(2).gameObject.SetActive(false);
            youSkulls_cmplt.transform.GetChild(1).gameObject.SetActive(false);
            youSkulls_cmplt.transform.GetChild(0).gameObject.SetActive(false);
            PlayerPrefs.SetInt("TotalCoins", (PlayerPrefs.GetInt("TotalCoins") + (All_Humans.transform.childCount * 50)));
        }
        else if (All_Humans.transform.childCount == 1)
        {
            youSkulls_cmplt.transform.GetChild(2).gameObject.SetActive(false);
            youSkulls_cmplt.transform.GetChild(1).gameObject.SetActive(false);
            youSkulls_cmplt.transform.GetChild(0).gameObject.SetActive(true);
            PlayerPrefs.SetInt("TotalCoins", (PlayerPrefs.GetInt("TotalCoins") + (All_Humans.transform.childCount * 50)));
        }
        else if (All_Humans.transform.childCount == 2)
        {
            youSkulls_cmplt.transform.GetChild(2).gameObject.SetActive(false);
            youSkulls_cmplt.transform.GetChild(1).gameObject.SetActive(true);
            youSkulls_cmplt.transform.GetChild(0).gameObject.SetActive(true);
            PlayerPrefs.SetInt("TotalCoins", (PlayerPrefs.GetInt("TotalCoins") + (All_Humans.transform.childCount * 50)));
        }
        else if (All_Humans.transform.childCount == 3)
        {
            youSkulls_cmplt.transform.GetChild(2).gameObject.SetActive(true);
            youSkulls_cmplt.transform.GetChild(1).gameObject.SetActive(true);
            youSkulls_cmplt.transform.GetChild(0).gameObject.SetActive(true);
            PlayerPrefs.SetInt("TotalCoins", (PlayerPrefs.GetInt("TotalCoins") + (All_Humans.transform.childCount * 50)));
        }

        if (zombiePercentCalculate < 33f)
        {
            zombieSkulls_cmplt.transform.GetChild(2).gameObject.SetActive(false);
            zombieSkulls_cmplt.transform.GetChild(1).gameObject.SetActive(false);
            zombieSkulls_cmplt.transform.GetChild(0).gameObject.SetActive(false);
        }
        else if (zombiePercentCalculate < 67f)
        {
            zombieSkulls_cmplt.transform.GetChild(2).gameObject.SetActive(false);
            zombieSkulls_cmplt.transform.GetChild(1).gameObject.SetActive(false);
            zombieSkulls_cmplt.transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (zombiePercentCalculate < 100f)
        {
            zombieSkulls_cmplt.transform.GetChild(2).gameObject.SetActive(false);
            zombieSkulls_cmplt.transform.GetChild(1).gameObject.SetActive(true);
            zombieSkulls_cmplt.transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Stores the text in the IntroText field and returns it. A level outside 1–20 matches no case
    /// and returns the field's previous value, which is null on first use.
    /// </summary>
    private string IntroductionText(int levelno)
    {
      
            switch (levelno) {
                case 1:
                    IntroText = "Beware of Tiny Zombies";
                    break;
                case 2:
                    IntroText = "Blood Sucker is Coming...,10% Stronger than Tinnies ";
                    break;
                case 3:
                    IntroText = "GOOD LUCK !!";
                    break;
                case 4:
                    IntroText = "Flesh Eater !!  Be Alert";
                    break;
                case 5:
                    IntroText = "Be More Carefull";
                    break;
                case 6:
                    IntroText = "Use powerful weapons to save humans";
                    break;
                case 7:
                    IntroText = "Bone Walker Skelton Coming...";
                    break;
                case 8:
                    IntroText = "Zombies Coming From allover....BE ALERT";
                    break;
                case 9:
                    IntroText = "GO AHEAD  ";
                    break;
                case 10:
                    IntroText = "Giant twitcher !! Be Alert";
                    break;
                case 11:
                    IntroText = "Normal Zombies";
                    break;
                case 12:
                    IntroText = "Normal Zombies";
                    break;
                case 13:
                    IntroText = "Normal Zombies";
                    break;
                case 14:
                    IntroText = "Normal Zombies";
                    break;
                case 15:
                    IntroText = "Normal Zombies";
                    break;
                case 16:
                    IntroText = "Normal Zombies";
                    break;
                case 17:
                    IntroText = "Normal Zombies";
                    break;
                case 18:
                    IntroText = "Normal Zombies";
                    break;
                case 19:
                    IntroText = "Normal Zombies";
                    break;
                case 20:
                    IntroText = "Normal Zombies";
                    break;
           
            }
        return IntroText;
    }
}
