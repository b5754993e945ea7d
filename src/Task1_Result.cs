/*
 * Once TaskCompletedScript reports task 1 done, swaps the dull coin art for the highlighted art,
 * shows the check mark and credits 100 coins to the saved total.
 */
using UnityEngine;

public class Task1_Result : MonoBehaviour {

    public GameObject dullCoins,highlightCoins;
    UISprite CheckMark, CoinsAdded1,CoinsAdded2;
    UILabel coinsNo;
    Color mycolor;
    bool flg=false;
	// Use this for initialization
	void Start () 
	{
        CheckMark = transform.GetChild(0).gameObject.GetComponent<UISprite>();
        CheckMark.enabled = false;
         dullCoins.SetActive(true);
        highlightCoins.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () 
	{
		if(TaskCompletedScript.IsTask1Completed)
        {
            dullCoins.SetActive(false);
            highlightCoins.SetActive(true);
            CheckMark.enabled = true;
            // flg lets the 100 coins be added only once per instance, while the visuals are set
            // again every frame.
            if (flg == false)
            {
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 100);
            }
            flg = true;
        }
	}

}
