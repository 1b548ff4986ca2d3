using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the start's scene through the engine stand-in, frame by frame, as a player would.</summary>
public abstract class Play
{
	protected static Player P => Scene.player.GetComponent<Player>();
	protected static Walk_Basic Walk => Scene.player.GetComponent<Walk_Basic>();
	protected static TextMesh[] Numbers => Engine.objects.Select(o => o.GetComponent<TextMesh>()).Where(t => t != null).ToArray();

	/// <summary>Builds the scene, runs its first frame and, unless told not to, dismisses the intro.</summary>
	protected static void Start(int clas = 0, int players = 1, bool dismiss = true)
	{
		Random.seed = 7;
		Scene.Build(clas, players);
		Engine.Frame();
		if (dismiss)
			Key(KeyCode.Space);
	}

	protected static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Engine.Frame();
	}

	protected static void Key(KeyCode key)
	{
		Input.pressed.Add(key);
		Engine.Frame();
	}

	protected static void Hold(KeyCode key, int frames)
	{
		Input.held.Add(key);
		Frames(frames);
		Input.held.Remove(key);
	}

	protected static void Click(int button, Vector3 world)
	{
		Input.mouseButton = button;
		Input.mousePosition = Camera.main.WorldToScreenPoint(world);
		Engine.Frame();
	}

	protected static void ClickGui(float x, float y)
	{
		Input.mouseButton = 0;
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		Engine.Frame();
	}

	protected static GameObject Near(GameObject prefab, float dx, float dy) => Scene.Place(prefab, P.transform.position.x + dx, P.transform.position.y + dy);
}
