using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's input: loads the first scene and turns typed commands into frames and touches.
/// </summary>
public class Shell
{
	public const float FrameTime = 1F / 60F;

	public bool Quit { get; private set; }

	public Shell()
	{
		Host.LevelLoader = Scenes.Build;
		Application.LoadLevel(GameConfig.MainMenuScene);
		Frames(2);
	}

	public string Run(string line)
	{
		string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return "";
		}
		switch (words[0])
		{
			case "click":
				return words.Length < 2 ? "click NAME" : Click(words[1]);
			case "frames":
				Frames(words.Length < 2 ? 1 : int.Parse(words[1], CultureInfo.InvariantCulture));
				return "";
			case "scene":
				return Describe();
			case "quit":
				Quit = true;
				return "";
		}
		return "commands: click NAME, frames N, scene, quit";
	}

	// A touch down and up on the named object, at the point where the camera shows it, followed
	// by half a second of frames so that what it starts can play.
	private string Click(string name)
	{
		ObserverCollider target = Visible().FirstOrDefault(o => o.name == name);
		if (target == null)
		{
			return "no touchable object named " + name + " on screen";
		}
		Input.mousePosition = Camera.main.WorldToScreenPoint(target.collider.bounds.center);
		Frames(1);
		Input.SetMouseButton(0, true);
		Frames(1);
		Input.SetMouseButton(0, false);
		Frames(30);
		return "";
	}

	private static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Host.Frame(FrameTime);
		}
	}

	// Touchable objects whose centre the camera shows on screen.
	private static ObserverCollider[] Visible()
	{
		Camera camera = Camera.main;
		return Host.AllObjects.Where(g => g.activeInHierarchy && g.collider != null)
			.Select(g => g.GetComponent<ObserverCollider>()).Where(o => o != null && camera != null && OnScreen(camera, o)).ToArray();
	}

	private static bool OnScreen(Camera camera, ObserverCollider observer)
	{
		Bounds bounds = observer.collider.bounds;
		Vector3 p = camera.WorldToScreenPoint(bounds.center);
		return bounds.size.x > 0F && p.x >= 0F && p.y >= 0F && p.x <= Screen.width && p.y <= Screen.height;
	}

	// The loaded scene, the texts it shows and the buttons on screen.
	private static string Describe()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("scene " + Host.LoadedLevel);
		foreach (GUIText text in Host.AllObjects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<GUIText>()).Where(t => t != null && t.text != ""))
		{
			sb.AppendLine("text " + text.transform.parent.name + "/" + text.name + ": " + text.text.Replace("\n", " | "));
		}
		sb.Append("buttons:");
		foreach (ObserverCollider button in Visible())
		{
			sb.Append(" " + button.name);
		}
		return sb.ToString();
	}
}
