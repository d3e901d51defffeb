/*
 * Builds each level's objects and plays console commands against them, one line at a time. Main
 * registers five levels as (name, build action) pairs, queues the first and runs one frame. Each
 * command then changes engine state: it sends a message to a named object, loads a level, holds a
 * key, moves the mouse with an optional click, waits, or prints a listing. After each command the
 * engine runs frames of 0.1 s of game time. BuildLevel lays out a play level's row and wires the
 * Rocket, slider ends, message template and GamePlayManager to one another.
 */
using System;
using DragonRescue3D;
using MadLevelManager;
using UnityEngine;

/// <summary>
/// The start: builds each scene's objects, as the engine would load them from its scene files, and
/// hands on the player's commands, one a line, each followed by a frame of 0.1 s.
/// </summary>
static class Program
{
	static void Main()
	{
		Application.levels.Add(("Menu", () =>
		{
			GameObject helpPanel = new GameObject("HelpPanel");
			// An inactive object's scripts don't run and "look" leaves it out, though
			// GameObject.Find still finds it by name.
			helpPanel.SetActive(false);
			GameObject menu = new GameObject("Menu");
			menu.AddComponent<MainController>().helpPanel = helpPanel;
			menu.AddComponent<EventClickBack>();
		}));
		Application.levels.Add(("MainLevel", () => new GameObject("Back").AddComponent<EventClickBack>()));
		Application.levels.Add(("Level1", () => BuildLevel("1122D")));
		Application.levels.Add(("Level2", () => BuildLevel("121D")));
		Application.levels.Add(("Level3", () => BuildLevel("121")));
		// This only records the pending index; the Menu build, Awake and Start all run inside the
		// Frame that follows.
		Application.LoadLevel(0);
		Application.Frame(0.1F);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Words are split on single spaces; an empty line matches no case and still runs one
			// frame.
			string[] word = line.Split(' ');
			int frames = 1;
			switch (word[0])
			{
				case "send":
					// An unknown object name sends nothing; the optional fourth word goes as a
					// string that Call converts to the parameter's type, so "AddScore 500" passes
					// int 500.
					GameObject.Find(word[1])?.SendMessage(word[2], word.Length > 3 ? word[3] : null);
					break;
				case "load":
					MadLevel.LoadLevelByName(word[1]);
					break;
				case "key":
					// "key A 3" holds A for three frames, but GetKeyDown(A) is true only in the
					// first, since each Frame copies key into held.
					Input.key = Enum.Parse<KeyCode>(word[1]);
					if (word.Length > 2)
						frames = int.Parse(word[2]);
					break;
				case "mouse":
					// Only x is given and y stays at the screen's centre of 300, so with the
					// camera at x 0, "mouse 500" lies one unit right of centre.
					Input.mousePosition = new Vector3(float.Parse(word[1]), 300, 0);
					if (word.Length > 2)
						Event.current = new Event { type = EventType.MouseDown, clickCount = int.Parse(word[2]) };
					break;
				case "wait":
					// Seconds become rounded 0.1 s frames: "wait 2.5" gives 25 frames and "wait 0"
					// gives none.
					frames = (int)MathF.Round(float.Parse(word[1]) * 10);
					break;
				case "look":
					Console.WriteLine("cursor " + (Screen.showCursor ? "shown" : "hidden") + ", sound " + (AudioListener.pause ? "off" : "on"));
					// Lists the transforms of active objects only, with one decimal each.
					foreach (Transform part in GameObject.FindObjectsOfType(typeof(Transform)))
						Console.WriteLine(part.name + " " + part.position);
					break;
			}
			for (int i = 0; i < frames; i++)
				Application.Frame(0.1F);
			// Releasing the key after its frames means the next command's frames see no key down.
			Input.key = KeyCode.None;
		}
	}

	/// <summary>
	/// A level from a row layout, one unit apart: a digit for each block's colour, D for a dragon.
	/// </summary>
	static void BuildLevel(string row)
	{
		// Cell i sits at x = i, y = 1, so "1122D" gives colours 1, 1, 2, 2 at x 0 to 3 ('2' - '0'
		// = 2) and a dragon at x 4.
		for (int i = 0; i < row.Length; i++)
		{
			GameObject cell = new GameObject(row[i] == 'D' ? "Dragon" : "Block");
			cell.transform.position = new Vector3(i, 1, 0);
			if (row[i] == 'D')
				cell.AddComponent<Dragon>();
			else
				cell.AddComponent<DestructibleBlock>().colour = row[i] - '0';
		}
		GameObject camera = new GameObject("Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<ShakeCamera>();
		new GameObject("Back").AddComponent<EventClickBack>();
		GameObject score = new GameObject("Score");
		score.AddComponent<TextMesh>();
		score.AddComponent<ScoreBoard>().level = new GameObject("LevelName").AddComponent<TextMesh>();
		// Rocket and RocketManager get the same two Transforms, so both see one slider from x -2
		// to x 2 at y -3.
		Transform sliderOrigin = new GameObject("SliderOrigin").transform, sliderEndPoint = new GameObject("SliderEndPoint").transform;
		sliderOrigin.position = new Vector3(-2, -3, 0);
		sliderEndPoint.position = new Vector3(2, -3, 0);
		GameObject rocketObject = new GameObject("Rocket");
		rocketObject.AddComponent<AudioSource>();
		Rocket rocket = rocketObject.AddComponent<Rocket>();
		rocket.Fuse = new AudioClip { name = "Fuse" };
		rocket.TakeOff = new AudioClip { name = "TakeOff" };
		rocket.SliderOrigin = sliderOrigin;
		rocket.SliderEndPoint = sliderEndPoint;
		rocket.doubleClick = new GameObject("DoubleClickHint");
		RocketManager rocketManager = new GameObject("RocketManager").AddComponent<RocketManager>();
		rocketManager.Rocket = rocket;
		rocketManager.SliderOrigin = sliderOrigin;
		rocketManager.SliderEndPoint = sliderEndPoint;
		// Kept inactive as a template so its scripts don't run; Instantiate's copies, named
		// EndLvlMsg(Clone), start active.
		GameObject msgPrefab = new GameObject("EndLvlMsg");
		msgPrefab.SetActive(false);
		msgPrefab.AddComponent<TextMesh>();
		msgPrefab.AddComponent<NextLvlBtn>();
		GameObject manager = new GameObject("GamePlayManager");
		manager.AddComponent<AudioSource>();
		GamePlayManager gamePlayManager = manager.AddComponent<GamePlayManager>();
		gamePlayManager._msgPrefab = msgPrefab.AddComponent<EndLvlMsg>();
		gamePlayManager._backgroundMusic = new AudioClip { name = "Music" };
		gamePlayManager.Rocket = rocketObject;
		gamePlayManager.totalScore = 13000;
	}
}
