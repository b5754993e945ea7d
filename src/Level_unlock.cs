/*
 * Builds the 20-entry level list from the saved "open_level" count. Unlocked entries get a tick,
 * the highest unlocked entry gets a play icon, locked entries have their button disabled, and the
 * scroll bar moves toward the newest level.
 */
using UnityEngine;

public class Level_unlock : MonoBehaviour
{
   private string str;
   private UIPanel uipan;
   public UIScrollBar Scroll_bar;

	// Use this for initialization
	void Start ()
    {
        // GetInt returns 0 for a missing key, so the first run unlocks level 1.
        if (PlayerPrefs.GetInt("open_level") == 0)
        {
            PlayerPrefs.SetInt("open_level", 1);
        }
        if(PlayerPrefs.GetInt("open_level") >= 3)
        {
            // Scrolls 0.06 per level beyond the second; for example, open_level 5 gives (5 - 2) ×
            // 0.06 = 0.18. Below 3, the bar keeps its existing value.
            Scroll_bar.value = (PlayerPrefs.GetInt("open_level") - 2) * .06f;
        }
        print("open level...." + PlayerPrefs.GetInt("open_level"));
        print("current level...."+PlayerPrefs.GetInt("current level"));

        // Child k is level k + 1, so this object needs 20 children, each with a number label at 0,
        // a title label at 1 and a status sprite at 3. With open_level 3, levels 1 and 2 get
        // "right sign", level 3 gets "play", and levels 4 to 20 are disabled.
        for ( int k =0; k<20; k++)
        {
            if (k < PlayerPrefs.GetInt("open_level"))
            {
            
            transform.GetChild(k).GetChild(0).GetComponent<UILabel>().text = (k+1).ToString();
            transform.GetChild(k).GetChild(3).GetComponent<UISprite>().spriteName = "right sign";
            transform.GetChild(k).GetChild(1).GetComponent<UILabel>().text = QuotataionText(k+1);
            if ( k == PlayerPrefs.GetInt("open_level")-1)
            {
                  transform.GetChild(k).GetChild(3).GetComponent<UISprite>().spriteName = "play";
            }
            }
            else
            {
               
                transform.GetChild(k).GetChild(0).GetComponent<UILabel>().text = (k+1).ToString();
                transform.GetChild(k).GetChild(1).GetComponent<UILabel>().text = QuotataionText(k+1);
                transform.GetChild(k).GetComponent<UIButton>().enabled = false;
            }
        
        }
	}

    //Quotation text...
    private string QuotataionText(int levelno)
    {
        // Titles are fixed per level number. For any other number, the str field keeps and returns
        // its previous value, which is null before any match.
        switch(levelno)
        {
            case 1: str = "How To play";
            break;
                
            case 2: str = "Free Fun";
            break;
                
            case 3: str = "Super Run";
            break;
                
            case 4: str = "Transformer";
            break;
                
            case 5: str = "Furious";
            break;
                
            case 6: str = "Fantastic";
            break;
                
            case 7: str = "Defend";
            break;
                
            case 8: str = "Too Furious";
            break;
                
            case 9: str = "King Of Run";
            break;
                
            case 10: str = "Clasho Reverse";
            break;
                
            case 11: str = "Reverse Rash";
            break;
                
            case 12: str = "New Hero";
            break;
                
            case 13: str = "Brake the Past ";
            break;
                
            case 14: str = "Color King";
            break;
                
            case 15: str = "Color Master";
            break;
                
            case 16: str = "Fast Flipper";
            break;
                
            case 17: str = "Smashoo";
            break;
                
            case 18: str = "Color beast";
            break;
                
            case 19: str = "Semi Cham";
            break;
                
            case 20: str = "King of Color Paws";
            break;
                
            default:
                break;
        }
        return str;
    }
}
