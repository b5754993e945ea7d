/*
 * Chest-opening screen. Each tap on the chest shakes it, may vibrate, and uses up one of four
 * taps. The tap that leaves one, while the chest shows the chest box2 sprite, swaps the sprite and
 * starts a coroutine that deals three distinct random cards one second apart. Each dealt card's
 * index plus one picks a reward in GiftText, which adds coins, bombs or frizziers straight into
 * the PlayerPrefs totals.
 */
using UnityEngine;
using System.Collections;

public class ChestBoxScript : MonoBehaviour {

	private SpriteRenderer spr;	
	public Sprite[] sprites;
	public GameObject[] Cards;
	private UILabel OpenNo;
	private UILabel giftTextLabel;
	private UILabel TapTextLabel;
	private UISprite BackBtn;
	private string giftText;
	private int number;
	private int[] randomNumbers;
	// Use this for initialization
	void Start () {
		spr=GetComponent<SpriteRenderer>();
		TapTextLabel=GameObject.Find("TapText").GetComponent<UILabel>();
		BackBtn=GameObject.Find("Back").GetComponent<UISprite>();
		BackBtn.enabled=false;
		// These are the taps allowed; the reveal fires when the count reaches 1, on the third tap,
		// and a fourth tap only shakes.
		number=4;
		// Three picks; Cards needs an entry for every value the generator can return.
		randomNumbers=generateRandomNumbers(3,8);
		for(int i=0;i<3;i++)
		{
			print(randomNumbers[i]);
		}

	}
	IEnumerator OpenThreeCards(){
		BackBtn.enabled=true;
		yield return new WaitForSeconds(0.1f);
		// Each card spawns at the origin and bounces to its slot: centre raised first, then right,
		// then left.
		GameObject go1=Instantiate(Cards[randomNumbers[0]],new Vector3(0,0,0),Quaternion.identity);
		
		iTween.MoveTo(go1,iTween.Hash("position",new Vector3(0,0.6f,0),"time",0.4f,"easetype",iTween.EaseType.easeOutBounce));
		GiftText(randomNumbers[0]+1);

			



		yield return new WaitForSeconds(1f);
		GameObject go2=Instantiate(Cards[randomNumbers[1]],new Vector3(0,0,0),Quaternion.identity);
		iTween.MoveTo(go2,iTween.Hash("position",new Vector3(1,0.2f,0),"time",0.4f,"easetype",iTween.EaseType.easeOutBounce));
		GiftText(randomNumbers[1]+1);

		yield return new WaitForSeconds(1f);
		GameObject go3=Instantiate(Cards[randomNumbers[2]],new Vector3(0,0,0),Quaternion.identity);
		iTween.MoveTo(go3,iTween.Hash("position",new Vector3(-1,0.2f,0),"time",0.4f,"easetype",iTween.EaseType.easeOutBounce));
		GiftText(randomNumbers[2]+1);
		
		
		yield return new WaitForSeconds(0.5f);
		// The tap prompt hides half a second after the last card is dealt.
		TapTextLabel.enabled=false;
	}
	public void OnMouseDown()
	{
		if(number>0)		
		{

		
		iTween.ShakePosition(gameObject, iTween.Hash("x", 0.8f, "time", 0.3f));
		iTween.ShakePosition(gameObject, iTween.Hash("y", 0.5f, "time", 0.3f));
		iTween.ShakePosition(gameObject, iTween.Hash("z", 0.8f, "time", 0.3f));
				if (PlayerPrefs.GetInt ("vibration") == 0) {
						Handheld.Vibrate ();
				}
		number--;
			if(spr.sprite.name=="chest box2" && number==1)
			{
				spr.sprite=sprites[0];
				StartCoroutine(OpenThreeCards());
			}
		}
	}
	int[] generateRandomNumbers(int count,int range)
	{
		
		int[] result = new int[count];
		for(int i=0 ; i<count;i++){
			// Range(0,7) on ints returns 0 to 6. On a repeat the draw is redone and j is reset to
			// -1, so the loop rescans all earlier picks from the start; e.g. picks 2 and 5
			// followed by another 2 force a new draw that is checked against both.
			int generatedRandom=Random.Range(0,7);
			for(int j=0;j<i;j++)
			{
				if(generatedRandom==result[j])
				{
					generatedRandom=Random.Range(0,7);
					j=-1;
				}
			}
			result[i]=generatedRandom;
		}
		return result;
	}
	
	/// <summary>
	/// Reward codes: 1, 3, 4, 7 and 8 add coins, 2 and 5 add bombs, and 6 adds one frizzier; any
	/// other value does nothing.
	/// </summary>
	void GiftText(int randomNo){
		switch(randomNo)
		{
			
		case 1:
			print("100 coins added");
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+100);
			break;
		case 2:
			print("1 bomb added");
			PlayerPrefs.SetInt("TotalBomb",PlayerPrefs.GetInt("TotalBomb")+1);
			break;
		case 3:
			print("200 coins added");
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+200);
			break;
		case 4:
			print("50 coins added");
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+50);
			break;
		case 5:
			print("2 bomb added");
			PlayerPrefs.SetInt("TotalBomb",PlayerPrefs.GetInt("TotalBomb")+2);
			break;
		case 6:
			print("1 frizzier added");
			PlayerPrefs.SetInt("TotalFrizzier",PlayerPrefs.GetInt("TotalFrizzier")+1);
			break;
		case 7:
			print("20 coins added");
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+20);
			break;
		case 8:
			print("10 coins added");
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+10);
			break;
			
			
			
		}
		
	}
}
