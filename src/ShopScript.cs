using UnityEngine;

/// <summary>
/// Shop dialogue of the mission scenes, opened from the fail panel (Shop_call_no 1) or the complete
/// panel (2). Items are paid from TotalCoins.
/// </summary>
public class ShopScript : MonoBehaviour {

	public int Shop_call_no;
	public int BombPrice = 100;
	public int FrizzierPrice = 100;
	GameObject MissionFail;
	GameObject MissionComplete;

	// Use this for initialization
	void Start () {
		MissionFail = GameObject.Find ("MissionFailed");
		MissionComplete = GameObject.Find ("MissionComplete");
	}

	public void BackClick(){
		GameObject panel = Shop_call_no == 1 ? MissionFail : MissionComplete;
		iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (50, transform.position.y, 0), "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo (panel, iTween.Hash ("position", new Vector3 (0, panel.transform.position.y, 0), "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
	}

	public void BuyBomb(){
		Buy ("TotalBomb", BombPrice);
	}

	public void BuyFrizzier(){
		Buy ("TotalFrizzier", FrizzierPrice);
	}

	// With too few coins nothing changes.
	void Buy(string item, int price){
		if (PlayerPrefs.GetInt ("TotalCoins") >= price) {
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - price);
			PlayerPrefs.SetInt (item, PlayerPrefs.GetInt (item) + 1);
		}
	}
}
