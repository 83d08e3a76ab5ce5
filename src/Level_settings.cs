/*
 * Loads the time limit for LevelSelection.LevelNumber from the time array and counts it down once
 * per second, starting one second after Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level_settings : MonoBehaviour
{
	public int[] time;
	public static float Timer;
	public Text time_text;
	// Use this for initialization
	void Start ()
	{
		for (int i = 0; i < time.Length; i++)
		{
			if (LevelSelection.LevelNumber == i)
			{
				Timer = time[i];
			}
		}

		InvokeRepeating ("TimeDecrease", 1, 1);
		
	}
	
	// Update is called once per frame
	void Update ()
	{}

	void TimeDecrease()
	{
		time_text.text = "" + Timer;
		Timer--;
		// The text shows the value before the decrement. At zero, unless loadLevel is done,
		// timeScale 0 freezes play and SceneController swaps the player and controls for the fail
		// popup.
		if (Timer == 0 && !gameObject.GetComponent<loadLevel>().done)
		{
			Time.timeScale = 0;
			SceneController.Instance.Popup.SetActive (true);
			SceneController.Instance.failMenu.SetActive (true);
			SceneController.Instance.Player.gameObject.SetActive (false);
			SceneController.Instance.MainCam.SetActive (true);
			SceneController.Instance.Controller.SetActive (false);
		}

	}
}
