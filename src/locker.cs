/*
 * Shows or hides the level padlocks once at Start from the saved LevelComplete value: the padlock
 * at array index k stays visible unless LevelComplete exceeds k + 1.
 */
using UnityEngine;

public class locker : MonoBehaviour
{
	public GameObject[] padlock1;

	// Use this for initialization
	void Start ()
	{
		// For example, with LevelComplete 3, padlocks 0 and 1 hide and 2 through 13 stay shown. An
		// unset key reads 0, so all fourteen show, and padlock1 needs at least fourteen entries.
		padlock1[0].SetActive(PlayerPrefs.GetInt ("LevelComplete") > 1 ? false : true);
		padlock1[1].SetActive(PlayerPrefs.GetInt ("LevelComplete") > 2 ? false : true);
		padlock1[2].SetActive(PlayerPrefs.GetInt ("LevelComplete") > 3 ? false : true);
		padlock1[3].SetActive(PlayerPrefs.GetInt ("LevelComplete") > 4 ? false : true);
		padlock1[4].SetActive(PlayerPrefs.GetInt ("LevelComplete") > 5 ? false : true);
		padlock1[5].SetActive(PlayerPrefs.GetInt ("LevelComplete") > 6 ? false : true);
		padlock1[6].SetActive(PlayerPrefs.GetInt ("LevelComplete") > 7 ? false : true);
		padlock1[7].SetActive(PlayerPrefs.GetInt ("LevelComplete") > 8 ? false : true);
		padlock1[8].SetActive(PlayerPrefs.GetInt ("LevelComplete") > 9 ? false : true);
		padlock1[9].SetActive(PlayerPrefs.GetInt ("LevelComplete") > 10 ? false : true);
		padlock1[10].SetActive(PlayerPrefs.GetInt ("LevelComplete") > 11 ? false : true);
		padlock1[11].SetActive(PlayerPrefs.GetInt ("LevelComplete") > 12 ? false : true);
		padlock1[12].SetActive(PlayerPrefs.GetInt ("LevelComplete") > 13 ? false : true);
		padlock1[13].SetActive(PlayerPrefs.GetInt ("LevelComplete") > 14 ? false : true);
	}

	// Update is called once per frame
	void Update ()
	{ }
}
