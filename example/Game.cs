// The host: plays the part of the engine's player. Sets up the camera and the music player, loads
// Menu, then plays frames from typed commands and prints a report after each.
using System;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Game
{
	/// <summary>
	/// Each frame the host plays advances the clock by this many seconds, so one second of waiting
	/// is 50 frames.
	/// </summary>
	public const float FrameTime = 0.02f;

	public static void Start()
	{
		Player.Reset();
		Scenes.Register();
		GameObject camera = new GameObject("Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		// With the 720-pixel screen height this gives 2 * 3.6 / 720 = 0.01 world units a pixel, so
		// pixel 640, 360 is the camera's x, y and 100 pixels make one unit.
		camera.AddComponent<Camera>().orthographicSize = 3.6f;
		// Keeps the camera through every Load, which destroys each object that is not kept.
		GameObject.DontDestroyOnLoad(camera);
		GameObject music = new GameObject("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<GameMusicManager>();
		Player.Load("Menu");
		Player.Frame(FrameTime);
	}

	/// wait SECONDS, click X Y (pixels from the bottom left) or key NAME; false for a line it can't read.
	public static bool Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x, y;
		KeyCode key;
		// IsDefined turns away a number such as "5", which Enum.TryParse would accept as a key.
		if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out x))
			Wait(x);
		else if (words.Length == 3 && words[0] == "click" && float.TryParse(words[1], out x) && float.TryParse(words[2], out y))
			Input.Click(x, y);
		else if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out key) && Enum.IsDefined(key))
			Input.Press(key);
		else
			return false;
		// A click or key lasts one frame, so one frame is played for the scripts to read it; a
		// wait plays its own frames.
		if (words[0] != "wait")
			Player.Frame(FrameTime);
		return true;
	}

	public static void Wait(float seconds)
	{
		// The count is rounded, so 0.5 seconds plays 25 frames; a quit stops the loop early.
		for (int i = 0; i < Math.Round(seconds / FrameTime) && !Player.Ended; i++)
			Player.Frame(FrameTime);
	}

	public static string Report()
	{
		AudioSource music = GameMusicManager.Instance.audio;
		StringBuilder report = new StringBuilder();
		report.AppendFormat("time {0:F2} level {1} music {2} volume {3:F2}{4}\n", Time.time, Application.loadedLevelName,
			music.clip == null ? "-" : music.clip.name, music.volume, music.loop ? " loop" : "");
		foreach (GameObject go in Player.Active().Where(go => go.GetComponent<SpriteRenderer>() != null))
			report.AppendFormat("  {0} {1} alpha {2:F2}\n", go.name, go.transform.position, go.GetComponent<SpriteRenderer>().color.a);
		report.AppendFormat("  drawn: {0}\n", string.Join(", ", Player.Drawn.Select(d => d.texture.name + " alpha " + d.color.a.ToString("F2"))));
		report.AppendFormat("  since last report: {0}\n", string.Join(", ", Player.Log));
		// Clearing here makes each report list only what happened since the one before.
		Player.Log.Clear();
		return report.ToString();
	}

	static void Main()
	{
		Start();
		Console.Write(Report());
		string line;
		while (!Player.Ended && (line = Console.ReadLine()) != null)
		{
			if (!Command(line))
				Console.WriteLine("can't read '{0}': use wait SECONDS, click X Y or key NAME", line);
			Console.Write(Report());
		}
		if (Player.Ended)
			Console.WriteLine("the game quit");
	}
}
