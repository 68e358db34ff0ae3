// The start: builds the scene, then runs frames of 1/60 s and reads one command a line from standard input.
// Screen points are given with the origin at the top left, as the GUI draws.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	public const float FrameTime = 1.0f / 60.0f;

	static float s_mouseX, s_mouseY;
	static bool s_mouseHeld;

	public static void Main()
	{
		Scene.Build();
		s_mouseHeld = false;
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Run(line, Console.Out);
		}
	}

	// wait S | click X Y | press X Y | move X Y | release | swipe X Y DX DY | key NAME | show
	public static void Run(string line, TextWriter output)
	{
		string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
		{
			return;
		}
		switch (words[0])
		{
		case "wait":
			Wait(Number(words[1]));
			break;
		case "click":
			Mouse(Number(words[1]), Number(words[2]), true);
			Mouse(s_mouseX, s_mouseY, false);
			break;
		case "press":
		case "move":
			Mouse(Number(words[1]), Number(words[2]), true);
			break;
		case "release":
			Mouse(s_mouseX, s_mouseY, false);
			break;
		case "swipe":
			Touch touch = new Touch();
			touch.phase = TouchPhase.Moved;
			touch.position = new Vector2(Number(words[1]), Screen.height - Number(words[2]));
			touch.deltaPosition = new Vector2(Number(words[3]), -Number(words[4]));
			Input.SetTouch(touch);
			Frame();
			break;
		case "key":
			Input.SetKeyUp((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
			Frame();
			break;
		case "show":
			Show(output);
			break;
		default:
			output.WriteLine("unknown command: " + line);
			break;
		}
	}

	public static void Wait(float seconds)
	{
		for (float t = 0.0f; t < seconds - FrameTime * 0.5f && !Engine.quit; t += FrameTime)
		{
			Frame();
		}
	}

	static void Mouse(float x, float y, bool held)
	{
		s_mouseX = x;
		s_mouseY = y;
		s_mouseHeld = held;
		Frame();
	}

	static void Frame()
	{
		Input.SetMouse(s_mouseX, Screen.height - s_mouseY, s_mouseHeld);
		Engine.Frame(FrameTime);
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	// What the GUI drew in the last frame, then one line of the run's values.
	static void Show(TextWriter output)
	{
		foreach (GUI.Record record in GUI.records)
		{
			Rect r = record.rect;
			output.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1:0},{2:0},{3:0},{4:0} style={5} bg={6} text=\"{7}\"",
				record.kind, r.x, r.y, r.width, r.height, record.style, record.background, record.text.Replace("\n", "\\n")));
		}

		GameManager game = GameManager.Instance;
		DataManager data = DataManager.Instance;
		StringBuilder line = new StringBuilder();
		line.AppendFormat(CultureInfo.InvariantCulture,
			"ui={0} game={1} punch={2} tutorial={3} lives={4} distance={5:0} score={6} ap={7} wallet={8} gauge={9}/{10} angry={11} aim={12:0} sound={13} fade={14:0.00}",
			((AngryBabaUI)Object.FindObjectOfType(typeof(AngryBabaUI))).currState, game.m_gameState,
			PunchManager.Instance.m_collisionState, TutorialManager.Instance.m_tutorialState, game.m_lifeNumber, game.m_distance,
			game.m_totalScore, game.m_totalAngryPoint, data.AngryPoint, game.m_curAngryGuage, game.m_maxAngryGuage,
			game.m_isAngryBABA, BabaManager.Instance.GetComponent<AngleCalcu>().m_angle, SoundManager.Instance.bSoundOn,
			CameraFade.alpha);

		// The music that is heard: a muted BGM (sound off) is not listed.
		foreach (AudioSource source in SoundManager.Instance.GetComponents<AudioSource>())
		{
			if (source.isPlaying && source.loop && !source.mute)
			{
				line.Append(" music=" + source.clip.name);
			}
		}

		// Where the things a touch can catch are on screen, through the camera that picking uses.
		GameObject backCamera = FallingObjectManager.Instance.m_backCamera;
		Camera camera = backCamera.transform.position.y < 245.0f ? Camera.main : backCamera.camera;
		GameObject meteo = FallingObjectManager.Instance.m_meteoParent;
		if (meteo.renderer.enabled)
		{
			Target(line, "meteor", camera, meteo.transform.position);
		}
		// The back camera picks villains only.
		foreach (AngryPoint gem in Object.FindObjectsOfType(typeof(AngryPoint)))
		{
			if (gem.m_isLive && camera == Camera.main)
			{
				Target(line, "gem", camera, gem.transform.position);
			}
		}
		foreach (AngryPointNormal villain in Object.FindObjectsOfType(typeof(AngryPointNormal)))
		{
			if (villain.m_isLive)
			{
				Target(line, "villain", camera, villain.transform.position);
			}
		}
		foreach (Item item in Object.FindObjectsOfType(typeof(Item)))
		{
			if (item.m_isLive && camera == Camera.main)
			{
				Target(line, item.tag, camera, item.transform.position);
			}
		}
		output.WriteLine(line.ToString());
	}

	static void Target(StringBuilder line, string name, Camera camera, Vector3 position)
	{
		Vector3 screen = camera.WorldToScreenPoint(position);
		if (screen.x >= 0 && screen.x < Screen.width && screen.y >= 0 && screen.y < Screen.height)
		{
			line.AppendFormat(CultureInfo.InvariantCulture, " {0}={1:0},{2:0}", name, screen.x, Screen.height - screen.y);
		}
	}
}
