/*
 * Toggles the mute state of this object's AudioSource, mirrors it in static mutee, and swaps which
 * of the two buttons is visible, with btn1 shown while sound is on and btn2 while muted.
 */
using UnityEngine;

public class Sound : MonoBehaviour
{
	public static AudioSource audios;
	public static bool mutee;
	public GameObject btn1;
	public GameObject btn2;
	

	// Use this for initialization
	void Start()
	{
		audios = GetComponent<AudioSource>();
		btn2.SetActive(false);
		btn1.SetActive(true);
	}

	public void Hit_Play_Button()
	{
		if (audios.mute == true)
		{
		
			audios.mute = false;
			mutee = false;
			btn1.SetActive(true);
			btn2.SetActive(false);
		}
		else
		{
			audios.mute = true;
			mutee = true;
			btn1.SetActive(false);
			btn2.SetActive(true);
		}
	}
	// Update is called once per frame
	void Update ()
	{

	}
}
