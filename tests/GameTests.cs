/*
 * xUnit tests drive the example the way its command loop does: each builds scenes through
 * Program.Build, feeds commands to Program.Run, steps PlayerLoop, then checks objects, the
 * PlayerPrefs file and captured console output. The engine, Program and the scripts keep their
 * state in statics (the scene list, Time, PlayerPrefs, timers), so runs are serialized, and the
 * constructor resets console output, timeScale and LevelComplete and reloads scene 0 before each
 * test. Time.time is never reset, so every timing is measured from the moment a level is loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// A concrete subclass, since the generic Singleton base can only be tested through one.
/// </summary>
public class Manager : Singleton<Manager> { }

// Each test loads the example's scenes and makes the calls that the example's commands make.
public class GameTests
{
	/// <summary>
	/// Captures Debug.Log and the example's prints so that tests can look for messages such as
	/// locked.
	/// </summary>
	readonly StringWriter log = new StringWriter ();

	public GameTests ()
	{
		Console.SetOut (log);
		Time.timeScale = 1;
		// 15 is the last level with a padlock (Padlock15), so levels start unlocked unless a test
		// lowers this.
		PlayerPrefs.SetInt ("LevelComplete", 15);
		SceneManager.builder = Program.Build;
		SceneManager.LoadScene (0);
		// Runs Start on the level-select behaviours.
		PlayerLoop.Step (0);
	}

	static GameObject[] Chicks => GameObject.FindGameObjectsWithTag ("Chick");

	/// <summary>
	/// The same run-then-step pair as Main, without printing the screen.
	/// </summary>
	static void Do (params string[] commands)
	{
		foreach (var command in commands)
		{
			Program.Run (command);
			PlayerLoop.Step (0);
		}
	}

	[Fact]
	public void LevelSelectSeedsLevelOneOnTheFirstRun ()
	{
		PlayerPrefs.SetInt ("LevelComplete", 0);
		// Zeroing the cached value and deleting the file makes LevelSelection's Start see a first
		// run; the assert then finds that it saved LevelComplete=1.
		File.Delete ("PlayerPrefs.txt");
		LevelSelection.LevelNumber = 4;
		DorbeVan.HideAddBanner ();
		SceneManager.LoadScene (0);
		PlayerLoop.Step (0);
		Assert.True (DorbeVan.bannerShown);
		Assert.False (Program.select.loading.activeSelf);
		Assert.Equal (0, LevelSelection.LevelNumber);
		Assert.Contains ("LevelComplete=1", File.ReadAllText ("PlayerPrefs.txt"));
	}

	[Fact]
	public void LevelButtonLoadsAnUnlockedLevelOnly ()
	{
		PlayerPrefs.SetInt ("LevelComplete", 2);
		var select = Program.select;
		// With two levels complete, level 3 is refused, and level 2 below loads scene 1.
		Do ("level 3");
		Assert.Contains ("locked", log.ToString ());
		Assert.True (select.levelPanel.activeSelf);
		Assert.False (select.loading.activeSelf);
		Do ("level 2");
		Assert.Equal (1, Program.scene);
		Assert.Equal (2, LevelSelection.LevelNumber);
		Assert.True (select.loading.activeSelf);
		Assert.False (select.levelPanel.activeSelf);
	}

	[Fact]
	public void PadlocksShowUntilTheLevelBeforeIsComplete ()
	{
		PlayerPrefs.SetInt ("LevelComplete", 3);
		SceneManager.LoadScene (0);
		PlayerLoop.Step (0);
		Assert.Equal (new[] { false, false }.Concat (Enumerable.Repeat (true, 12)), Program.padlocks.padlock1.Select (p => p.activeSelf));
	}

	[Fact]
	public void SoundButtonMutesAndUnmutes ()
	{
		Do ("sound");
		Assert.True (Sound.audios.mute && Sound.mutee && Program.sound.btn2.activeSelf);
		Assert.False (Program.sound.btn1.activeSelf);
		Do ("sound");
		Assert.False (Sound.audios.mute || Sound.mutee || Program.sound.btn2.activeSelf);
		Assert.True (Program.sound.btn1.activeSelf);
	}

	[Fact]
	public void CountdownFailsTheLevelOnTheTickThatShowsOne ()
	{
		// wait 29 is 116 quarter-second frames; the fail comes one second later, when the text
		// reads 1 and time stops.
		Do ("level 1", "wait 29");
		var controller = SceneController.Instance;
		Assert.Equal ("2", Program.settings.time_text.text);
		Assert.Equal (1, Time.timeScale);
		Assert.False (controller.Popup.activeSelf);
		Do ("wait 1");
		Assert.Equal ("1", Program.settings.time_text.text);
		Assert.Equal (0, Time.timeScale);
		Assert.True (controller.Popup.activeSelf && controller.failMenu.activeSelf && controller.MainCam.activeSelf);
		Assert.False (controller.Player.gameObject.activeSelf || controller.Controller.activeSelf);
	}

	[Fact]
	public void CountdownDoesNotFailAWonLevel ()
	{
		Do ("level 1");
		// Set before the wait, so the full 30 seconds pass with the level marked won.
		SceneController.Instance.ref_loadlevel.done = true;
		Do ("wait 30");
		Assert.Equal (1, Time.timeScale);
		Assert.False (SceneController.Instance.failMenu.activeSelf);
	}

	[Fact]
	public void SceneControllerOfTheLevelLoadedLastHidesTheBanner ()
	{
		Do ("level 1");
		var first = SceneController.Instance;
		Assert.False (DorbeVan.bannerShown);
		// A second load of scene 1 builds a new controller, which must take over Instance.
		SceneManager.LoadScene (1);
		Assert.NotSame (first, SceneController.Instance);
		Assert.Same (Program.settings, SceneController.Instance.ref_level_settings);
	}

	[Fact]
	public void ChickensSpawnUpToEnemyCount ()
	{
		// No chicken by 2.75 seconds, two at 3 (one from each spawner, on x 0 or 10), and three
		// after 6 more seconds, matching enemyCount.
		Do ("level 1", "wait 2.75");
		Assert.Empty (Chicks);
		Do ("wait 0.25");
		Assert.Equal (2, Chicks.Length);
		Assert.All (Chicks, chick => Assert.Contains (chick.transform.position.x, new[] { 0f, 10f }));
		Do ("wait 6");
		Assert.Equal (3, Chicks.Length);
	}

	[Fact]
	public void ChickenWalksAfterASecondAndLeavesOnATrigger ()
	{
		// The first chicken appears at 3 seconds; at 3.75 it still stands, at 4 it walks toward a
		// point at z 40.
		Do ("level 1", "wait 3.75");
		var chick = Chicks[0];
		Assert.False (chick.GetComponent<Animator> ().GetBool ("IsWalk"));
		Do ("wait 0.25");
		Assert.True (chick.GetComponent<Animator> ().GetBool ("IsWalk"));
		Assert.Equal (40, chick.GetComponent<NavMeshAgent> ().destination.z);
		// escape sends OnTriggerEnter, after which the chicken is no longer found by tag.
		Do ("escape");
		Assert.DoesNotContain (chick, Chicks);
	}

	[Fact]
	public void ShotChickenDiesAndGoesThreeSecondsLater ()
	{
		// Shot at 3 seconds, the chicken is dead at once and is removed between 2.75 and 3 seconds
		// later.
		Do ("level 1", "wait 3");
		var chick = Chicks[0];
		Do ("shoot", "wait 2.75");
		Assert.Contains ("i am dead", log.ToString ());
		Assert.True (chick.GetComponent<Animator> ().GetBool ("IsDead"));
		Assert.Contains (chick, Chicks);
		Do ("wait 0.25");
		Assert.DoesNotContain (chick, Chicks);
	}

	[Fact]
	public void SkyIsTurnedInsideOut ()
	{
		Do ("level 1");
		var mesh = Program.sky.mesh;
		Assert.Equal ("(-1, -1, -1) (1, -1, -1) (-1, 1, -1)", string.Join (" ", mesh.normals));
		Assert.Equal (new[] { 1, 0, 2 }, mesh.GetTriangles (0));
		Assert.Same (mesh, Program.sky.GetComponent<MeshCollider> ().sharedMesh);

		// A second filter added after the level started checks that ReverseNormals flips it on its
		// own Start.
		var dome = new GameObject ("Dome").AddComponent<MeshFilter> ();
		dome.mesh = new Mesh { normals = new[] { new Vector3 (1, 1, 1) } };
		dome.gameObject.AddComponent<ReverseNormals> ();
		PlayerLoop.Step (0);
		Assert.Equal ("(-1, -1, -1)", string.Join (" ", dome.mesh.normals));
	}

	[Fact]
	public void ImageEffectsDrawThroughTheirShadersMaterial ()
	{
		Do ("level 1");
		var frames = Program.effects.Select (Program.Render).ToArray ();
		Assert.Equal (Program.effects.Select (effect => effect.shader), frames.Select (frame => frame.material.shader));
		// frames[1] is the TwirlEffect's frame and frames[2] the VortexEffect's, by the order of
		// Program.effects.
		Assert.Equal ("_Angle 50, _Center (0.5, 0.5), _Radius (0.3, 0.3)", string.Join (", ", frames[1].material.values.Select (v => v.Key + " " + v.Value)));
		Assert.Equal (new Vector2 (0.4f, 0.4f), frames[2].material.values["_Radius"]);
	}

	[Fact]
	public void SingletonRunsTheActionAfterTheCoroutineAndLastsOnItsManager ()
	{
		var steps = new List<string> ();
		IEnumerator Routine ()
		{
			steps.Add ("first");
			yield return null;
			steps.Add ("last");
		}
		// StartCoroutine here runs the routine through at once, so the action follows both steps
		// before this call returns.
		Manager.Instance.ExcecuteAfterCoroutine (Routine (), () => steps.Add ("action"));
		Assert.Equal (new[] { "first", "last", "action" }, steps);
		SceneManager.LoadScene (0);
		// After a scene load the manager object survives, renamed -SingletonManager, and stays in
		// the scene list.
		Assert.Equal ("-SingletonManager", Manager.Instance.gameObject.name);
		Assert.Contains (Manager.Instance.gameObject, GameObject.FindGameObjectsWithTag ("Untagged"));
	}
}
