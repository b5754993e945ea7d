/*
 * Runs a one-time tutorial in the level scene: a loader box slides in while the task manager waits
 * for help, then animated hand hints show the bomb and the freeze power in turn, and the tutorial
 * is saved as finished. Update starts the first steps from static flags on TaskManager and
 * SpawnTrain. The two OK handlers then chain the later coroutines in a fixed order: bomb hint,
 * bomb OK, freeze hint, freeze OK. The "oncehelp" preference decides at Start whether the sequence
 * runs, and power levels pass to other code through the "bombpower" and "freezepower" preferences.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoaderHelpScript : MonoBehaviour
{
    /// <summary>
    /// These are the first three children of this object, taken by index in Start, so the child
    /// order in the hierarchy must stay box, wait text, start text.
    /// </summary>
    private GameObject loader_box;
    private GameObject wait_Text;
    private GameObject start_Text;

    GameObject taskManager;
    GameObject handBombhelp;
    GameObject handFrizzierhelp;
    GameObject dragDroptextbomb;
    GameObject dragdroptextFrizzier;

    GameObject human1, human2, human3;


    /// <summary>
    /// The isOnce flags latch each Update branch so it fires once per scene load. OnlyOnce mirrors
    /// a saved "oncehelp" of 1 and skips the loader-back and start-text steps.
    /// </summary>
    bool isOnce1;
    bool isOnce2;
    bool isOnce3;
    bool OnlyOnce;
    /// <summary>
    /// These are static so other scripts can read them, and they keep their values across scene
    /// loads. Start resets _isHandHelp only on the first-run branch.
    /// </summary>
    public static bool ishelpOver;
    public static bool _isHandHelp;

    /// <summary>
    /// Recorded in Start before the hands are hidden, and used to snap each hand back between
    /// passes along its path.
    /// </summary>
    Vector3 handBombOrigPos;
    Vector3 handFrizzierOrigPos;
    /// <summary>
    /// Awake runs before any Start or Update, so with AR "OFF" (set by ModeSelect) the Vuforia
    /// level flag is already false when Update first checks it before sliding in the loader box.
    /// </summary>
    void Awake()
    {
        if (PlayerPrefs.GetString("AR") == "OFF" )
        {
            Vuforia.DefaultTrackableEventHandlerLevel.IsInActivelevels = false;   
        }
    }


    // Use this for initialization
    void Start()
    {
        human1 = GameObject.Find("Human1");
        human2 = GameObject.Find("Human2");
        human3 = GameObject.Find("Human3");

        loader_box = transform.GetChild(0).gameObject;
        wait_Text = transform.GetChild(1).gameObject;
        start_Text = transform.GetChild(2).gameObject;
        wait_Text.SetActive(false);
        start_Text.SetActive(false);

        isOnce1 = isOnce2 = isOnce3 = false;
        // A value of 1 means the tutorial was finished earlier. A value of 0, which is also what a
        // missing key returns, starts it fresh with both powers at level 1. Any other value
        // matches neither branch and leaves the flags as they were.
        if (PlayerPrefs.GetInt("oncehelp") == 1)
        {
            ishelpOver = true;
            OnlyOnce = true;
        }

        else if (PlayerPrefs.GetInt("oncehelp") == 0)
        {
            ishelpOver = false;
            OnlyOnce = false;
            _isHandHelp = false;
            PlayerPrefs.SetInt("bombpower", 1);
            PlayerPrefs.SetInt("freezepower", 1);
        }

        taskManager = GameObject.Find("TextManager");

        //BombHelp     
        if (SceneManager.GetActiveScene().name ==  "1")
        {
            handBombhelp = GameObject.Find("hand_bombHelp");
            handFrizzierhelp = GameObject.Find("hand_FrizzierHelp");

            handBombOrigPos = handBombhelp.transform.localPosition;
            handFrizzierOrigPos = handFrizzierhelp.transform.localPosition;

            handBombhelp.SetActive(false);
            handFrizzierhelp.SetActive(false);
        }
        //DragDropfn
        dragDroptextbomb = GameObject.Find("DragDropBombText");
        dragdroptextFrizzier = GameObject.Find("DragDropFrizzierText");
        dragDroptextbomb.SetActive(false);
        dragdroptextFrizzier.SetActive(false);
    }
    /// <summary>
    /// After a 0.01 s wait, bounces the loader box to x = -0.5 at its current y over 0.4 s.
    /// </summary>
    IEnumerator LoaderHelpCall()
    {
        yield return new WaitForSeconds(0.01f);
        iTween.MoveTo(loader_box, iTween.Hash("position", new Vector3(-0.5f, loader_box.transform.position.y, 0), "time", 0.4f, "easetype", iTween.EaseType.easeOutBounce));

    }
    /// <summary>
    /// Hides the start text after 2 s, and HandAnim_BombHELP waits a further 2 s. The bomb hint
    /// therefore begins about 4 s after the start text appears.
    /// </summary>
    IEnumerator LoaderTextBack()
    {
        yield return new WaitForSeconds(2f);
        start_Text.SetActive(false);
        StartCoroutine(HandAnim_BombHELP());

    }
    /// <summary>
    /// Raises bombpower to 2 and puts every zombie and the three humans into Animator playback
    /// mode, so they stop advancing until OkClick_FrizzierText calls StopPlayback. The hand then
    /// follows Path1 three times. Each 8 s path tween is restarted after 5 s, and between passes
    /// the hand is hidden and sent back to its start for 1 s.
    /// </summary>
    IEnumerator HandAnim_BombHELP()
    {
        yield return new WaitForSeconds(2);
        _isHandHelp = true;
        PlayerPrefs.SetInt("bombpower", 2);
        GameObject[] _allZombie = GameObject.FindGameObjectsWithTag("zombie");
        for (int _i = 0; _i < _allZombie.Length; _i++)
        {
            _allZombie[_i].gameObject.GetComponent<Animator>().StartPlayback();
        }
        human1.GetComponent<Animator>().StartPlayback();
        human2.GetComponent<Animator>().StartPlayback();
        human3.GetComponent<Animator>().StartPlayback();
        dragDroptextbomb.SetActive(true);

        yield return new WaitForSeconds(0.01f);
        handBombhelp.SetActive(true);
        iTween.MoveTo(handBombhelp, iTween.Hash("path", iTweenPath.GetPath("Path1"), "time", 8));
        yield return new WaitForSeconds(5);

        handBombhelp.GetComponent<SpriteRenderer>().enabled = false;
        handBombhelp.transform.localPosition = handBombOrigPos;
        yield return new WaitForSeconds(1f);
        handBombhelp.GetComponent<SpriteRenderer>().enabled = true;
        iTween.MoveTo(handBombhelp, iTween.Hash("path", iTweenPath.GetPath("Path1"), "time", 8));
        yield return new WaitForSeconds(5);

        handBombhelp.GetComponent<SpriteRenderer>().enabled = false;
        handBombhelp.transform.localPosition = handBombOrigPos;
        yield return new WaitForSeconds(1f);
        handBombhelp.GetComponent<SpriteRenderer>().enabled = true;
        iTween.MoveTo(handBombhelp, iTween.Hash("path", iTweenPath.GetPath("Path1"), "time", 8));
    }
    /// <summary>
    /// Same three-pass pattern on Path2 for the freeze hint. It sets freezepower to 2 and drops
    /// bombpower back to 1.
    /// </summary>
    IEnumerator HandAnim_FrizzierHELP()
    {
        yield return new WaitForSeconds(1);
        PlayerPrefs.SetInt("freezepower", 2);
        PlayerPrefs.SetInt("bombpower", 1);
        dragdroptextFrizzier.SetActive(true);

        yield return new WaitForSeconds(0.01f);
        handFrizzierhelp.SetActive(true);
        iTween.MoveTo(handFrizzierhelp, iTween.Hash("path", iTweenPath.GetPath("Path2"), "time", 8));
        yield return new WaitForSeconds(5);

        handFrizzierhelp.GetComponent<SpriteRenderer>().enabled = false;
        handFrizzierhelp.transform.localPosition = handFrizzierOrigPos;
        yield return new WaitForSeconds(1f);
        handFrizzierhelp.GetComponent<SpriteRenderer>().enabled = true;
        iTween.MoveTo(handFrizzierhelp, iTween.Hash("path", iTweenPath.GetPath("Path2"), "time", 8));
        yield return new WaitForSeconds(5);

        handFrizzierhelp.GetComponent<SpriteRenderer>().enabled = false;
        handFrizzierhelp.transform.localPosition = handFrizzierOrigPos;
        yield return new WaitForSeconds(1f);
        handFrizzierhelp.GetComponent<SpriteRenderer>().enabled = true;
        iTween.MoveTo(handFrizzierhelp, iTween.Hash("path", iTweenPath.GetPath("Path2"), "time", 8));
    }

    /// <summary>
    /// Bomb text OK: hides the hand, moves the text to y = 1000 over 0.3 s, and starts the freeze
    /// hint.
    /// </summary>
    public void OkClick_BombText()
    {
        handBombhelp.SetActive(false);
        iTween.MoveTo(dragDroptextbomb, iTween.Hash("position", new Vector3(0, 1000, 0), "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
        StartCoroutine(HandAnim_FrizzierHELP());
    }
    /// <summary>
    /// Final step. It releases TaskManager's wait, clears _isHandHelp, resumes the animators and
    /// sets bombpower back to 2, so both powers end at 2. It then stores "oncehelp" = 1 so later
    /// Starts skip the tutorial. The scene name must parse as an integer, so in scene "1" the saved
    /// key is "gamestart1".
    /// </summary>
    public void OkClick_FrizzierText()
    {
        handFrizzierhelp.SetActive(false);
        iTween.MoveTo(dragdroptextFrizzier, iTween.Hash("position", new Vector3(0, 1000, 0), "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));

        taskManager.GetComponent<TaskManager>()._isWaitForHelp = false;
        _isHandHelp = false;

        GameObject[] _allZombie = GameObject.FindGameObjectsWithTag("zombie");
        for (int _i = 0; _i < _allZombie.Length; _i++)
        {
            _allZombie[_i].gameObject.GetComponent<Animator>().StopPlayback();
        }
        human1.GetComponent<Animator>().StopPlayback();
        human2.GetComponent<Animator>().StopPlayback();
        human3.GetComponent<Animator>().StopPlayback();

        PlayerPrefs.SetInt("bombpower", 2);
        PlayerPrefs.SetInt("oncehelp", 1);
        PlayerPrefs.SetInt("gamestart" + int.Parse(SceneManager.GetActiveScene().name), 1);
    }

    // Update is called once per frame
    void Update()
    {
        // This step does not check OnlyOnce, so the loader box slides in on every run whenever
        // TaskManager waits for help, the game is not paused and the Vuforia flag is false.
        if (taskManager.GetComponent<TaskManager>()._isWaitForHelp && !PauseScript._isPaused && !Vuforia.DefaultTrackableEventHandlerLevel.IsInActivelevels && !isOnce1)
        {
            StartCoroutine(LoaderHelpCall());
            isOnce1 = true;
        }

        if (!OnlyOnce)
        {
            // The flag is consumed here and the box slides out to x = 20. Because of the else-if,
            // _ishelpFlg1 is handled no earlier than the next frame when both flags are set
            // together.
            if (SpawnTrain._ishelpFlg && !isOnce2)
            {
                print("loader help back1....");
                iTween.MoveTo(loader_box, iTween.Hash("position", new Vector3(20f, loader_box.transform.position.y, 0), "time", 0.4f, "easetype", iTween.EaseType.easeOutBounce));
                wait_Text.SetActive(true);
                SpawnTrain._ishelpFlg = false;
                isOnce2 = true;

            }
            else if (SpawnTrain._ishelpFlg1 && !isOnce3)
            {
               
                // Swaps the wait text for the start text and marks help as over. LoaderTextBack
                // then moves on to the bomb hint.
                wait_Text.SetActive(false);
                start_Text.SetActive(true);
                StartCoroutine(LoaderTextBack());
                ishelpOver = true;
                SpawnTrain._ishelpFlg1 = false;
                isOnce3 = true;
            }
        }
        
    }
}
