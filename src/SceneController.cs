/*
 * Scene-wide singleton holding references to the gameplay menus, player, camera and controls,
 * reached elsewhere through SceneController.Instance; on Start it calls DorbeVan.HideAddBanner.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController : Singleton<SceneController>
{
	public loadLevel ref_loadlevel;
	public GameObject completeMenu;
	public GameObject pausemenu;
	public GameObject failMenu;
	public Transform Player;
	public GameObject MainCam;
	public GameObject Controller;
	public GameObject Popup;
	public Level_settings ref_level_settings;
	// Use this for initialization
	void Start ()
	{
		DorbeVan.HideAddBanner ();
	}
}
