/*
 * Runs the scene from command-line options and standard input, with each command setting the
 * static Input state and then advancing the game through Engine.Frame. Show reads Engine's shared
 * scene, log and button lists without advancing a frame.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: does the host's part. It builds the scene, then plays it from standard input, one
/// command a line, until the input ends or the game disconnects. See README.md for the commands.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		int clas = Option(args, "--clas", 0), players = Option(args, "--players", 1);
		Scene.Build(clas, players);
		string line;
		// Engine.running is tested before reading, so no more input is read once the game
		// disconnects.
		while (Engine.running && (line = Console.ReadLine()) != null)
		{
			var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0)
				continue;
			if (w[0] == "wait" && w.Length == 2)
				Frames(int.Parse(w[1]));
			else if (w[0] == "key" && w.Length == 2)
			{
				// Engine.Frame clears pressed keys at its end, so a "key" press lasts exactly one
				// frame. Key names match case-insensitively, and an unknown name throws.
				Input.pressed.Add(Enum.Parse<KeyCode>(w[1], true));
				Engine.Frame();
			}
			else if (w[0] == "hold" && w.Length == 3)
			{
				var key = Enum.Parse<KeyCode>(w[1], true);
				Input.held.Add(key);
				Frames(int.Parse(w[2]));
				Input.held.Remove(key);
			}
			else if (w[0] == "click" && w.Length == 4)
			{
				Input.mouseButton = int.Parse(w[1]);
				// The command's y counts from the top, while mousePosition counts from the bottom.
				// On a 600-pixel screen, "click 0 400 100" gives (400, 500).
				Input.mousePosition = new Vector3(float.Parse(w[2]), Screen.height - float.Parse(w[3]), 0);
				Engine.Frame();
			}
			else if (w[0] == "show")
				Show();
			else
				Console.WriteLine("unknown command: " + line);
		}
	}

	static int Option(string[] args, string name, int unset)
	{
		int i = Array.IndexOf(args, name);
		// A flag given as the last argument falls back to the default.
		return i >= 0 && i + 1 < args.Length ? int.Parse(args[i + 1]) : unset;
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n && Engine.running; i++)
			Engine.Frame();
	}

	/// <summary>What a player would see: the objects, the HUD texts and last frame's GUI buttons.</summary>
	static void Show()
	{
		Console.WriteLine($"-- frame {Time.frameCount}, {Time.time:0.00} s");
		var cam = Camera.main;
		foreach (var go in Engine.objects)
		{
			// With no enabled main camera, every object shows at screen (0, 600).
			var s = cam == null ? new Vector3() : cam.WorldToScreenPoint(go.transform.position);
			string renderer = go.renderer == null ? "" : go.renderer.enabled ? ", renderer on" : ", renderer off";
			string collider = go.collider == null ? "" : go.collider.enabled ? ", collider on" : ", collider off";
			Console.WriteLine($"{go.name} [{go.tag}] at {go.transform.position}, screen ({s.x:0}, {Screen.height - s.y:0}){renderer}{collider}");
		}
		foreach (var go in Engine.objects)
		{
			var text = go.GetComponent<GUIText>();
			if (text != null && text.enabled && text.text != "")
				Console.WriteLine($"text {go.name}: {text.text.Replace("\n", " / ")}");
			var mesh = go.GetComponent<TextMesh>();
			if (mesh != null)
				Console.WriteLine($"text {go.name}: {mesh.text} (size {mesh.fontSize}) at {go.transform.position}");
		}
		// Engine.Frame clears this list at its start and OnGUI refills it, so it shows the last
		// frame's buttons.
		foreach (var (rect, label) in Engine.buttons)
			Console.WriteLine($"button {rect}: {label}");
	}
}
