/*
 * Loads the scene named "Level" plus the tapped button's number, covering the screen with a
 * loading button meanwhile, and returns to MainPage on Escape.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level_Loading : MonoBehaviour
{
    private int current_level;
    private string Curr_level_name;  
    private RaycastHit hit;
    private SpriteRenderer myRenderer;

    private AsyncOperation ao;


	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
        // GetKey is true on every frame the key is held, so back can be called several times.
        if (Input.GetKey(KeyCode.Escape))
        {
            back();
        }

    }

    //Loading the level...
    public void LoadLevel()
    {
        current_level = int.Parse(gameObject.name);

        PlayerPrefs.SetInt("Level", current_level);
        
        ao= SceneManager.LoadSceneAsync("Level" + current_level.ToString());
            
        
    }

    //Back...
    public void back()
    {
        SceneManager.LoadScene("MainPage");
    }

    void OnGUI()
    {
        GUI.skin.button.fontSize = Screen.width / 10;

        if (ao != null)
        {

            GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "Loading...");
        }

    }
}
