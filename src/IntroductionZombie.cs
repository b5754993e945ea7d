/*
 * Fills seven intro cards, one per zombie type, with a sprite, a title and a stats text when the
 * scene starts.
 */
using UnityEngine;

public class IntroductionZombie : MonoBehaviour
{
    private UILabel text_intro;
    private UILabel text_health;
    private UISprite image_zombie;

	// Use this for initialization
	void Start ()
    {
        // i runs from 1 to 7, and child i - 1 is card i. Each card's child 0 must hold the sprite,
        // the title label and the stats label at indices 0, 1 and 2. The fields are overwritten on
        // each pass before IntroductionText uses them, and fewer than seven cards make GetChild
        // throw.
        for( int i= 1; i<8; i++)
        {
            image_zombie = transform.GetChild(i - 1).GetChild(0).GetChild(0).gameObject.GetComponent<UISprite>();
            text_intro = transform.GetChild(i - 1).GetChild(0).GetChild(1).gameObject.GetComponent<UILabel>();
            text_health = transform.GetChild(i - 1).GetChild(0).GetChild(2).gameObject.GetComponent<UILabel>();
            IntroductionText(i);
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    /// <summary>
    /// The stats are fixed text that matches HumanTarget's kill thresholds and value deductions;
    /// for example, case 1's health 10 and 2 hits match the patlu. A change there needs a matching
    /// edit here. Numbers outside 1 to 7 leave the card unchanged.
    /// </summary>
    void IntroductionText(int zombie_no)
    {
        switch(zombie_no)
        {
            case 1:
                image_zombie.spriteName = "3";
                text_intro.text = "Tiny Zombies";
                text_health.text = "Health - 10  \nNo of Hits needed - 2 \nDamage - 10";
                break;

            case 2:
                image_zombie.spriteName = "1";
                text_intro.text = "Blood Sucker";
                text_health.text = "Health - 20  \nNo of Hits needed - 4 \nDamage - 20";
                break;

            case 3:
                image_zombie.spriteName = "4";
                text_intro.text = "Flesh Eater";
                text_health.text = "Health - 25  \nNo of Hits needed - 4 \nDamage - 20";
                break;

            case 4:
                image_zombie.spriteName = "6";
                text_intro.text = "Bone Walker";
                text_health.text = "Health - 15  \nNo of Hits needed - 3 \nDamage - 25";
                break;

            case 5:
                image_zombie.spriteName = "7";
                text_intro.text = "Giant twitcher";
                text_health.text = "Health - 30  \nNo of Hits needed - 4 \nDamage - 30";
                break;

            case 6:
                image_zombie.spriteName = "5";
                text_intro.text = "Creepy";
                text_health.text = "Health - 25  \nNo of Hits needed - 4 \nDamage - 40";
                break;

            case 7:
                image_zombie.spriteName = "2";
                text_intro.text = "Killer Zombie";
                text_health.text = "Health - 40  \nNo of Hits needed - 6 \nDamage - 50";
                break;
        }
    }
}
