/*
 * Fills the TryAgain labels from ScoreCount's static score and high score; retry reloads the
 * active scene by name, starting the run over.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// TryAgain panel of the endless scenes.
/// </summary>
public class RetryScript : MonoBehaviour {

	public UILabel ScoreLabel;
	public UILabel HighScoreLabel;

	public void ScoreCalculate(){
		ScoreLabel.text = ScoreCount.gscore.ToString ();
		HighScoreLabel.text = ScoreCount.HighScore.ToString ();
	}

	public void RetryClick(){
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
	}
}
