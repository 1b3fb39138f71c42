using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds the SmallTown scene's objects in code, with the values the
/// Inspector gives them, and runs one frame after each typed command.
/// </summary>
public static class SmallTown
{
	// The UI objects that show when the scene loads; the scripts set the rest.
	static string[] shownAtLoad = { "CameraAnimation", "MainMenu", "FollowArrowMenu", "First10Levels", "RightArrowRotation", "LeftArrowRotation", "ForwardPaddle", "GrayCircle1", "GrayCircle2" };
	static FieldInfo[] guiFields = typeof(guiScript).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);

	public static void Main()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Load();
		Console.WriteLine(Screen());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			// As in the engine, an error in a script is logged and the game goes on.
			try
			{
				Command(line);
			}
			catch (Exception e)
			{
				Debug.Log(e);
			}
			if (!Engine.quit)
			{
				Console.WriteLine(Screen());
			}
		}
	}

	// A first run: nothing saved, no input held.
	public static void Load()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Input.horizontal = 0;
		Input.acceleration = Vector3.zero;
		Engine.quit = false;
		Engine.scenes["SmallTown"] = Build;
		Engine.Load("SmallTown");
	}

	static GameObject Box(string name, Transform parent, float x, float z, bool trigger)
	{
		GameObject box = new GameObject(name);
		box.transform.parent = parent;
		box.transform.localPosition = new Vector3(x, 0, z);
		Collider collider = box.AddComponent<Collider>();
		collider.isTrigger = trigger;
		collider.size = new Vector3(4, 2, 4);
		return box;
	}

	static void Build()
	{
		GameObject car = new GameObject("Car");
		car.tag = "Player";
		car.AddComponent<CharacterController>().size = new Vector3(2, 2, 3);
		Player player = car.AddComponent<Player>();
		player.maxSpeed = 12;
		player.minSpeed = -4;
		player.reverseSpeed = 4;
		player.rotationSpeed = 50;
		player.rotationSpeedAbove10 = 80;
		player.rotationSpeedAbove20 = 70;
		player.rotationSpeedAbove40 = 60;
		player.rotationSpeedAbove60 = 50;
		player.rotationSpeedAbove80 = 40;
		player.positiveAcc = 4;
		player.brakeAcc = 8;
		player.friction = 3;
		player.fastBrake = 20;
		player.ViolationMessage = new GameObject("ViolationMessage").AddComponent<Text>();
		GameObject body = new GameObject("PlayerTrigger");
		body.tag = "PlayerTrigger";
		body.transform.parent = car.transform;
		Collider bodyBox = body.AddComponent<Collider>();
		bodyBox.isTrigger = true;
		bodyBox.size = new Vector3(2, 2, 3);

		GameObject manager = new GameObject("GameManager");
		guiScript gui = manager.AddComponent<guiScript>();
		foreach (FieldInfo field in guiFields)
		{
			if (field.FieldType == typeof(GameObject))
			{
				GameObject ui = new GameObject(field.Name);
				ui.SetActive(shownAtLoad.Contains(field.Name));
				field.SetValue(gui, ui);
			}
			else if (field.FieldType == typeof(Text))
			{
				field.SetValue(gui, new GameObject(field.Name).AddComponent<Text>());
			}
		}
		gui.LevelLocked = Enumerable.Range(0, 29).Select(i => new GameObject("LevelLocked" + i)).ToArray();
		gui.SpeedChangImages = Enumerable.Range(0, 6).Select(i => new GameObject("SpeedChangImage" + i)).ToArray();
		Array.ForEach(gui.SpeedChangImages, image => image.SetActive(false));
		CamMvmBfrStrt flyBy = gui.CameraAnimation.AddComponent<CamMvmBfrStrt>();
		flyBy.SpeedOfCam = 2;
		flyBy.CamRotationSpeed = 5;
		flyBy.turnRight = 1;
		gui.CameraAnimation.transform.position = new Vector3(0, 10, -20);

		manager.AddComponent<ScoringScript>().SecondsRemainig = 100;
		manager.AddComponent<soundScript>().gameAudio = new[] { new GameObject("Music").AddComponent<AudioSource>() };
		new GameObject("Swarm").AddComponent<SwarmCenter>().speed = 30;

		// Each level lies 100 apart and faces a quarter turn further: its end point 30 straight
		// ahead, its violation area to the right of the way and a Wall1 object to the left.
		LevelManager levels = manager.AddComponent<LevelManager>();
		levels.startPoints = new GameObject[30];
		levels.endPoints = new GameObject[30];
		levels.ContentsForLevel = new GameObject[30];
		for (int i = 0; i < 30; i++)
		{
			GameObject start = new GameObject("Start" + (i + 1));
			start.transform.position = new Vector3(i * 100, 0, 0);
			start.transform.localEulerAngles = new Vector3(0, i * 90, 0);
			levels.startPoints[i] = start;
			levels.endPoints[i] = Box("End" + (i + 1), start.transform, 0, 30, true);
			levels.endPoints[i].AddComponent<LevelCompleteScript>();
			levels.endPoints[i].SetActive(false);
			levels.ContentsForLevel[i] = new GameObject("Contents" + (i + 1));
			levels.ContentsForLevel[i].transform.parent = start.transform;
			levels.ContentsForLevel[i].SetActive(false);
			Box("ViolationArea" + (i + 1), levels.ContentsForLevel[i].transform, 6, 15, true).AddComponent<ParkingViolation>();
			Box("Wall" + (i + 1), levels.ContentsForLevel[i].transform, -6, 15, false).tag = "Wall1";
		}
	}

	/// <summary>
	/// A button's method on guiScript, SetLevel N, key Escape, axis X, tilt X, wait N, or
	/// set Script field value as the Inspector edits a public field; then the frames run.
	/// </summary>
	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		if (words.Length == 0)
		{
		}
		else if (words[0] == "SetLevel")
		{
			LevelManager.Instance.SetLevel(int.Parse(words[1]));
		}
		else if (words[0] == "key")
		{
			Input.keysDown.Add(Enum.Parse<KeyCode>(words[1]));
		}
		else if (words[0] == "axis")
		{
			Input.horizontal = float.Parse(words[1], CultureInfo.InvariantCulture);
		}
		else if (words[0] == "tilt")
		{
			Input.acceleration = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), 0, 0);
		}
		else if (words[0] == "wait")
		{
			frames = int.Parse(words[1]);
		}
		else if (words[0] == "set")
		{
			object script = new object[] { guiScript.GameMangInstance, LevelManager.Instance, ScoringScript.ScoringInstance, Player.PlayerScript }.First(s => s.GetType().Name == words[1]);
			FieldInfo field = script.GetType().GetField(words[2]);
			field.SetValue(script, Convert.ChangeType(words[3], field.FieldType, CultureInfo.InvariantCulture));
		}
		else
		{
			typeof(guiScript).GetMethod(words[0]).Invoke(guiScript.GameMangInstance, null);
		}
		for (int i = 0; i < frames && !Engine.quit; i++)
		{
			Engine.Frame();
		}
	}

	static string Shown(GameObject[] objects)
	{
		return string.Join(",", Enumerable.Range(0, objects.Length).Where(i => objects[i].activeSelf));
	}

	// What the player sees: the UI objects shown, by their guiScript field names, the HUD, the car,
	// the menu camera, the swarm and the game's state.
	public static string Screen()
	{
		guiScript gui = guiScript.GameMangInstance;
		Player car = Player.PlayerScript;
		IEnumerable<string> shown = guiFields.Where(f => f.GetValue(gui) is GameObject o && o.activeSelf).Select(f => f.Name);
		return "shown: " + string.Join(" ", shown) + " SpeedChangImages[" + Shown(gui.SpeedChangImages) + "]"
			+ "\nLevelLocked shown: [" + Shown(gui.LevelLocked) + "]"
			+ "\nspeed " + gui.speedText.text + " | violations " + gui.scoreText.text + " | time " + gui.RemainingTimeText.text
			+ " | reason \"" + gui.GameOverReasonText.text + "\" | message \"" + car.ViolationMessage.text + "\""
			+ "\ncar at " + car.transform.position + " heading " + car.transform.localEulerAngles.y.ToString("F0") + " speed " + car.speed.ToString("F2")
			+ "\nmenu camera at " + gui.CameraAnimation.transform.position + " heading " + gui.CameraAnimation.transform.localEulerAngles.y.ToString("F0")
			+ " | swarm heading " + Engine.objects.Find(o => o.name == "Swarm").transform.localEulerAngles.y.ToString("F0")
			+ "\n" + LevelManager.Instance.levelState + " | mainState " + gui.mainState + " | escapeState " + gui.escapeState
			+ " | timeScale " + Time.timeScale + " | music " + (soundScript.SoundInstance.gameAudio[0].mute ? "muted" : "on")
			+ "\n";
	}
}
