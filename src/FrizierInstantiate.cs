/*
 * Spawns freezer objects from a count kept in PlayerPrefs under "TotalFrizzier" and shows that
 * count on the TextMesh named "Frizzier_CountMesh". On the first run the count starts at 5; after
 * that the stored value is used. A click spawns the frizzier prefab as a child and sets the static
 * isFrizzierDestroyed flag. That flag blocks further spawns until FrizierCall clears it after its
 * freeze ends.
 */
using UnityEngine;

public class FrizierInstantiate : MonoBehaviour
{
    public GameObject frizzier;
    GameObject Task_manager;
    public static bool isFrizzierDestroyed;
    int availableFrizzierpower;
    TextMesh FrizzierCountLabel;
    void Start()
    {
        Task_manager = GameObject.Find("TextManager");
        FrizzierCountLabel = GameObject.Find("Frizzier_CountMesh").GetComponent<TextMesh>();
       
        isFrizzierDestroyed = false;
        if (PlayerPrefs.GetInt("Initial_ToTalFrizzier") == 0)
        {
            availableFrizzierpower = 5;
            PlayerPrefs.SetInt("TotalFrizzier", availableFrizzierpower);
            FrizzierCountLabel.text = availableFrizzierpower.ToString();
            PlayerPrefs.SetInt("Initial_ToTalFrizzier", 1);
        }
        else
        {
            availableFrizzierpower = PlayerPrefs.GetInt("TotalFrizzier");
            FrizzierCountLabel.text = availableFrizzierpower.ToString();

        }

    }
    public void OnMouseDown()
    {
        // Every condition must hold: a positive count, a "freezepower" preference of 2 or more, no
        // active freezer, and IsInActivelevels false. The TaskManager game must also have started
        // and be neither failed nor won.
        if (availableFrizzierpower > 0 && PlayerPrefs.GetInt("freezepower") > 1 && isFrizzierDestroyed == false && !Vuforia.DefaultTrackableEventHandlerLevel.IsInActivelevels && Task_manager.GetComponent<TaskManager>().isStartGame && Task_manager.GetComponent<TaskManager>().isFailed == false && Task_manager.GetComponent<TaskManager>().IsWinner == false)
        {
            availableFrizzierpower--;
            PlayerPrefs.SetInt("TotalFrizzier", availableFrizzierpower);
            availableFrizzierpower = PlayerPrefs.GetInt("TotalFrizzier");
            FrizzierCountLabel.text = availableFrizzierpower.ToString();
           
            // Rotated 180 degrees about Y and parented here.
            GameObject frizzier_prefab = Instantiate(frizzier, transform.position, Quaternion.Euler(0, 180, 0));
            frizzier_prefab.transform.SetParent(gameObject.transform);
            isFrizzierDestroyed = true;

        }
        else
        {
            Debug.Log("Buy from shop");
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Reads the stored count each frame, so changes made elsewhere appear on the label.
        FrizzierCountLabel.text = PlayerPrefs.GetInt("TotalFrizzier").ToString();
    }
}
