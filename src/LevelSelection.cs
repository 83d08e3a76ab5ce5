/*
 * Level menu: LevelClick stores the chosen index in static LevelNumber, which the gameplay scene
 * reads, and loads build scene 1 only if the index is at most the saved LevelComplete value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{
	public GameObject levelPanel;
	public static int LevelNumber;
	public GameObject loading;
	// Use this for initialization
	void Start ()
	{
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.MIDDLE_CENTER);
		loading.SetActive(false);
		LevelNumber = 0;
		
		// An unset key reads as 0, and seeding 1 opens indices 0 and 1.
		if (PlayerPrefs.GetInt ("LevelComplete") == 0)
		{
			PlayerPrefs.SetInt ("LevelComplete", 1);
			PlayerPrefs.Save ();
		}
	}

	// Update is called once per frame
	void Update()
	{
		
	}

	public void LevelClick(int i)
	{
		if(i <= PlayerPrefs.GetInt("LevelComplete"))
		{
			LevelNumber = i;
			loading.SetActive(true);
			levelPanel.SetActive (false);
			SceneManager.LoadScene (1);
		}
		else
        {
			Debug.Log("locked");
        }
	
	}
}
