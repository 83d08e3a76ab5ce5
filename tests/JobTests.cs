using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test loads the example's scenes and makes the calls that the example's commands make.
public class JobTests
{
	readonly StringWriter log = new StringWriter ();

	public JobTests ()
	{
		Console.SetOut (log);
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("LevelComplete", 15);
		SceneManager.builder = Program.Build;
		SceneManager.LoadScene (0);
		PlayerLoop.Step (0);
	}

	static void Do (params string[] commands)
	{
		foreach (var command in commands)
		{
			Program.Run (command);
			PlayerLoop.Step (0);
		}
	}

	[Fact]
	public void LevelButtonLoadsAnUnlockedLevelOnly ()
	{
		PlayerPrefs.SetInt ("LevelComplete", 2);
		var select = Program.select;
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
}
