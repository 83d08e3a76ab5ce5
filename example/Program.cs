// Does the engine's part: builds scene 0 (level select) and scene 1 (a level) in code, as their scene files
// would, hands the commands read from standard input to the scripts, and prints what the screen shows.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program
{
	/// <summary>
	/// Which scene Build made last: 0 for level select, 1 for a level; Run and Show pick their
	/// commands and their screen by it.
	/// </summary>
	public static int scene;
	/// <summary>
	/// Build sets these on each load, and they keep pointing at the previous scene's objects
	/// afterwards, so the scene-0 ones are only read while scene is 0.
	/// </summary>
	public static LevelSelection select;
	public static locker padlocks;
	public static Sound sound;
	public static Level_settings settings;
	public static MeshFilter sky;
	public static ImageEffectBase[] effects;

	public static void Main ()
	{
		// LoadScene calls back into Build, which builds each scene in code.
		SceneManager.builder = Build;
		SceneManager.LoadScene (0);
		// Starting from an empty line runs no command, so the screen is printed once before the
		// first read; the loop ends when standard input closes and ReadLine gives null.
		for (string line = ""; line != null; line = Console.ReadLine ())
		{
			Run (line);
			// A zero-length frame runs Start on whatever the command just built, without moving
			// time, before the screen is read.
			PlayerLoop.Step (0);
			Console.WriteLine (Show ());
		}
	}

	public static void Build (int index)
	{
		scene = index;
		if (index == 0)
		{
			select = new GameObject ("LevelSelection").AddComponent<LevelSelection> ();
			select.levelPanel = new GameObject ("LevelPanel");
			select.loading = new GameObject ("Loading");
			padlocks = new GameObject ("Padlocks").AddComponent<locker> ();
			// Fourteen padlocks named Padlock2 to Padlock15, one for each level after the first;
			// Show cuts the seven letters of "Padlock" to print only the level, so Padlock12
			// prints as 12.
			padlocks.padlock1 = Enumerable.Range (2, 14).Select (level => new GameObject ("Padlock" + level)).ToArray ();
			var music = new GameObject ("Music");
			music.AddComponent<AudioSource> ();
			sound = music.AddComponent<Sound> ();
			sound.btn1 = new GameObject ("SoundOn");
			sound.btn2 = new GameObject ("SoundOff");
			return;
		}
		var controller = new GameObject ("SceneController").AddComponent<SceneController> ();
		controller.Popup = Hidden ("Popup");
		controller.failMenu = Hidden ("FailMenu");
		controller.completeMenu = Hidden ("CompleteMenu");
		controller.pausemenu = Hidden ("PauseMenu");
		controller.Player = new GameObject ("Player").transform;
		controller.MainCam = Hidden ("MainCamera");
		controller.Controller = new GameObject ("Controller");
		settings = new GameObject ("LevelSettings").AddComponent<Level_settings> ();
		settings.time = new[] { 60, 30, 32, 34, 36, 38, 40, 42, 44, 46, 48, 50, 52, 54, 56, 58 };
		settings.time_text = new GameObject ("TimeText").AddComponent<Text> ();
		controller.ref_level_settings = settings;
		controller.ref_loadlevel = settings.gameObject.AddComponent<loadLevel> ();

		// The template carries the Chick tag so that its copies are found by tag, but it is made
		// inactive below, so neither FindGameObjectsWithTag nor PlayerLoop.Step sees it; copies
		// made by Instantiate start active.
		var chicken = new GameObject ("Chicken") { tag = "Chick" };
		chicken.AddComponent<NavMeshAgent> ();
		chicken.AddComponent<Animator> ();
		var navigation = chicken.AddComponent<Navigation> ();
		navigation.Chicken = chicken.transform;
		// Both destinations lie at z 40.
		navigation.Dest_Points = new[] { Point ("Pond", -20, 0, 40), Point ("Barn", 20, 0, 40) };
		chicken.AddComponent<Status> ().Animal = chicken.transform;
		chicken.SetActive (false);
		var spawner = new GameObject ("Spawn").AddComponent<spawn> ();
		spawner.chicken = chicken;
		spawner.enemyCount = 3;
		spawner.spawnPoints = new[] { Point ("SpawnA", 0, 0, 10), Point ("SpawnB", 10, 0, 10) };
		var spawnerChicks = new GameObject ("ChickSpawner").AddComponent<Spawner_chicks> ();
		spawnerChicks.chicken = chicken;
		// Both spawners share the same two points.
		spawnerChicks.spawnpoints = spawner.spawnPoints.Select (point => point.gameObject).ToArray ();

		sky = new GameObject ("Sky").AddComponent<MeshFilter> ();
		// Three normals and one triangle are enough for Show to print the normals and for the
		// triangle order to be checked.
		sky.mesh = new Mesh { normals = new[] { new Vector3 (1, 1, 1), new Vector3 (-1, 1, 1), new Vector3 (1, -1, 1) } };
		sky.mesh.SetTriangles (new[] { 0, 1, 2 }, 0);
		sky.gameObject.AddComponent<MeshCollider> ();
		sky.gameObject.AddComponent<ReverseNormals> ();

		var camera = new GameObject ("PlayerCamera");
		effects = new ImageEffectBase[] { camera.AddComponent<SepiaToneEffect> (), camera.AddComponent<TwirlEffect> (), camera.AddComponent<VortexEffect> () };
		foreach (var effect in effects)
			effect.shader = new Shader { name = "Hidden/" + effect.GetType ().Name };
	}

	/// <summary>
	/// Menus start inactive, as they would be saved in the scene.
	/// </summary>
	static GameObject Hidden (string name)
	{
		var menu = new GameObject (name);
		menu.SetActive (false);
		return menu;
	}

	static Transform Point (string name, float x, float y, float z)
	{
		var point = new GameObject (name).transform;
		point.position = new Vector3 (x, y, z);
		return point;
	}

	public static void Run (string command)
	{
		// Words are split on single spaces; a level or wait command without its number throws when
		// the second word is read, and an unknown word matches no case and does nothing.
		var words = command.Split (' ');
		// Gathered before the switch, so shoot and escape act on the first active chicken in
		// creation order.
		var chicks = GameObject.FindGameObjectsWithTag ("Chick");
		switch (words[0])
		{
			case "level" when scene == 0: select.LevelClick (int.Parse (words[1])); break;
			case "sound" when scene == 0: sound.Hit_Play_Button (); break;
			case "wait":
				// Time passes in quarter-second frames, rounded up: wait 2.75 gives 11 frames,
				// wait 0.1 gives one.
				for (int frame = 0; frame < float.Parse (words[1]) * 4; frame++)
					PlayerLoop.Step (0.25f);
				break;
			// SendMessage as defined here fills missing parameters with null, so any parameter of
			// ApplyDamage or OnTriggerEnter receives null.
			case "shoot" when chicks.Length > 0: chicks[0].SendMessage ("ApplyDamage"); break;
			case "escape" when chicks.Length > 0: chicks[0].SendMessage ("OnTriggerEnter"); break;
			case "render" when scene == 1:
				foreach (var effect in effects)
				{
					// Each material prints its shader name and every value set on it.
					var material = Render (effect).material;
					Console.WriteLine (effect.GetType ().Name + ": " + material.shader.name + " " + string.Join (", ", material.values.Select (v => v.Key + " " + v.Value)));
				}
				break;
		}
	}

	// The camera draws one frame through the effect and returns it.
	public static RenderTexture Render (ImageEffectBase effect)
	{
		var frame = new RenderTexture ();
		// OnRenderImage is not public, so it is found by reflection with NonPublic; the source is
		// a fresh empty texture, and Blit as defined here leaves the material it used on the
		// destination.
		effect.GetType ().GetMethod ("OnRenderImage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke (effect, new object[] { new RenderTexture (), frame });
		return frame;
	}

	/// <summary>
	/// Reads only the object's own flag.
	/// </summary>
	static string Shown (GameObject shown) => shown.activeSelf ? "shown" : "hidden";

	static string Show ()
	{
		// The ad banner state is part of both screens.
		var banner = "banner " + (DorbeVan.bannerShown ? "up" : "down");
		if (scene == 0)
			return banner + " | padlocks on levels " + string.Join (" ", padlocks.padlock1.Where (p => p.activeSelf).Select (p => p.name.Substring (7)))
				+ " | " + (Sound.mutee ? "muted" : "sound on") + ", " + (sound.btn1.activeSelf ? sound.btn1.name : sound.btn2.name) + " button";
		var controller = SceneController.Instance;
		// Each active chicken prints its position, its navigation target and a state; IsDead is
		// checked before IsWalk, so a dead chicken never reads as walking.
		var chicks = GameObject.FindGameObjectsWithTag ("Chick").Select (chick => chick.transform.position + " to " + chick.GetComponent<NavMeshAgent> ().destination
			+ (chick.GetComponent<Animator> ().GetBool ("IsDead") ? " dead" : chick.GetComponent<Animator> ().GetBool ("IsWalk") ? " walking" : " standing"));
		return "level " + LevelSelection.LevelNumber + " | time " + settings.time_text.text + " | timeScale " + Time.timeScale + " | " + banner
			+ " | popup " + Shown (controller.Popup) + ", fail menu " + Shown (controller.failMenu) + ", player " + Shown (controller.Player.gameObject)
			+ ", controller " + Shown (controller.Controller) + ", main camera " + Shown (controller.MainCam)
			+ " | chickens " + string.Join ("; ", chicks) + " | sky normals " + string.Join (" ", sky.mesh.normals);
	}
}
