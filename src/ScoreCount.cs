/*
 * Copies static score counters into UI labels each frame and keeps a high score persisted in
 * PlayerPrefs.
 */
using UnityEngine;

public class ScoreCount : MonoBehaviour {

    public static int gscore;
    public static int zombieCountValue;

    public UILabel scoreText;              // UILabel variable
    public UILabel zombieCount;
    public UILabel CurrentScore;
    public UILabel HiScore;

    public static int Score;
    public static int HighScore;

    // Use this for initialization
    void Start () {
		gscore = 0;
	}
	
	// Update is called once per frame
	void Update () {

        zombieCount.text = zombieCountValue.ToString();

        // GetInt returns 0 for a missing key, so a first run starts with a high score of 0.
        HighScore = PlayerPrefs.GetInt("High Score");
        // Because of >=, a tied score is saved too, so PlayerPrefs is written every frame while
        // the current score matches or leads.
        if (gscore >= HighScore)
        {
            HighScore = gscore;
            PlayerPrefs.SetInt("High Score", HighScore);
        }
        scoreText.text = gscore.ToString();
        HiScore.text = HighScore.ToString();
        CurrentScore.text = gscore.ToString();
    }
}
