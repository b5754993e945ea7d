/*
 * Mode1 loads the "levelpage" scene. Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ModesScript : MonoBehaviour
{
    public void Mode1()
    {
        SceneManager.LoadScene("levelpage");
    }
    void Start()
    {

    }
    void Update()
    {
    }
}
