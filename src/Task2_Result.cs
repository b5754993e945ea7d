/*
 * Shows an empty checkbox until TaskCompletedScript.IsTask2Completed turns true, then swaps in the
 * highlighted box and check mark. Update polls the flag every frame and never switches back.
 * OpenChestBox loads the ChestBox scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Task2_Result : MonoBehaviour {

	  public GameObject dullcheckBox;
	  public GameObject highlightCheckbox;
	  private UISprite CheckMark;
	  private UISprite CoinsAdded1;
	  private UISprite CoinsAdded2;
	  private Color mycolor;

		// Use this for initialization
		void Start () 
		{
			// The check mark must be the first child of this object's first child.
			CheckMark = this.transform.GetChild (0).GetChild(0).gameObject.GetComponent<UISprite>();
			CheckMark.enabled = false;
			dullcheckBox.SetActive(true);//task2 uncompleted
			highlightCheckbox.SetActive(false);
		}
	
		// Update is called once per frame
		void Update () 
		{
			if (TaskCompletedScript.IsTask2Completed == true)
			{
				dullcheckBox.SetActive(false);
				highlightCheckbox.SetActive(true);
				CheckMark.enabled = true;
			}

		}
		public void OpenChestBox()
		{
			SceneManager.LoadScene ("ChestBox");
		}

}
