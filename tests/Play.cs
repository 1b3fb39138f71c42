using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene, PlayerPrefs and Time.timeScale are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh SmallTown with nothing saved, plays it through the start's commands
/// and reads what the ads and plug-ins were asked from the log.
/// </summary>
public abstract class Play
{
	protected StringWriter log = new StringWriter();

	protected Play()
	{
		Console.SetError(log);
		SmallTown.Load();
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			SmallTown.Command(command);
		}
	}

	protected static guiScript Gui
	{
		get { return guiScript.GameMangInstance; }
	}

	protected static Player Car
	{
		get { return Player.PlayerScript; }
	}

	protected static LevelManager Levels
	{
		get { return LevelManager.Instance; }
	}

	protected static float Heading
	{
		get { return Car.transform.localEulerAngles.y; }
	}

	// Drives level n straight on to its end point.
	protected static void Complete(int n)
	{
		Do("Play", "SetLevel " + n, "KeyDownEvent", "wait 200");
	}

	// The indexes of the objects shown.
	protected static int[] Shown(GameObject[] objects)
	{
		return Enumerable.Range(0, objects.Length).Where(i => objects[i].activeSelf).ToArray();
	}

	protected static void AtStart(int n)
	{
		Vector3 car = Car.transform.position;
		Vector3 start = Levels.startPoints[n - 1].transform.position;
		Assert.Equal(start.x, car.x, 2);
		Assert.Equal(start.z, car.z, 2);
		Assert.Equal(Levels.startPoints[n - 1].transform.localEulerAngles.y, Heading, 2);
	}
}
