// Stand-in for the Unity engine, which can't be had here: only the members that the game's scripts,
// Walk_Basic and the start call. The frame loop, input, GUI buttons, ray casts, collisions, one-peer
// network and PlayerPrefs. Engine is the host's side: the start and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The live scene.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>Every line the engine printed: sounds, music, spawns, removals, errors.</summary>
		public static readonly List<string> log = new List<string>();
		/// <summary>The GUI buttons drawn on the last frame.</summary>
		public static readonly List<(Rect rect, string text)> buttons = new List<(Rect, string)>();
		/// <summary>False once the game has disconnected.</summary>
		public static bool running = true;

		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly HashSet<Object> doomed = new HashSet<Object>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Reset()
		{
			objects.Clear();
			log.Clear();
			buttons.Clear();
			coroutines.Clear();
			doomed.Clear();
			touching.Clear();
			Input.held.Clear();
			Input.Clear();
			Time.frameCount = 0;
			running = true;
		}

		/// <summary>Takes a prefab out of the scene: it is only there to be instantiated.</summary>
		public static GameObject Asset(GameObject prefab)
		{
			objects.Remove(prefab);
			return prefab;
		}

		public static void Print(string line)
		{
			log.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>As Unity does, an error in a script is printed and the frame goes on.</summary>
		internal static void Report(string where, Exception e) => Print("error in " + where + ": " + e.GetType().Name + ": " + e.Message);

		/// <summary>Calls a script's message by name, as Unity does; null when it has none.</summary>
		internal static object Call(Component target, string message, params object[] args)
		{
			var key = (target.GetType(), message);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = target.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			try
			{
				return method?.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Report(target.GetType().Name + "." + message, e.InnerException);
				return null;
			}
		}

		static void Send(GameObject target, string message, params object[] args)
		{
			foreach (var b in target.components.OfType<MonoBehaviour>().ToArray())
				Call(b, message, args);
		}

		static MonoBehaviour[] Behaviours() => objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

		static void SendToStarted(string message)
		{
			foreach (var b in Behaviours())
				if (b.enabled && b.started)
					Call(b, message);
		}

		/// <summary>One frame: collisions, mouse, Start, Update, coroutines, LateUpdate, OnGUI, then removals.</summary>
		public static void Frame()
		{
			Time.frameCount++;
			buttons.Clear();
			Collide();
			var main = Camera.main;
			if (Input.GetMouseButtonDown(0) && main != null && Physics.Raycast(main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit, Mathf.Infinity))
				Send(hit.transform.gameObject, "OnMouseDown");
			foreach (var b in Behaviours())
				if (b.enabled && !b.started)
				{
					b.started = true;
					if (Call(b, "Start") is IEnumerator routine)
						b.StartCoroutine(routine);
				}
			SendToStarted("Update");
			foreach (var c in coroutines.ToArray())
				if (!c.done && c.Ready)
					c.Step();
			SendToStarted("LateUpdate");
			SendToStarted("OnGUI");
			foreach (var o in doomed)
			{
				o.destroyed = true;
				if (o is GameObject go)
				{
					objects.Remove(go);
					go.components.ForEach(c => c.destroyed = true);
				}
				else
					((Component)o).gameObject.components.Remove((Component)o);
			}
			doomed.Clear();
			coroutines.ForEach(c => c.done |= c.owner.destroyed);
			coroutines.RemoveAll(c => c.done);
			Input.Clear();
		}

		/// <summary>Sends OnCollisionEnter to both objects when two enabled colliders start to overlap.</summary>
		static void Collide()
		{
			var live = objects.Select(o => o.collider).Where(c => c != null && c.enabled).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					Vector3 p = a.transform.position, q = b.transform.position;
					if (Math.Abs(p.x - q.x) * 2 >= a.size.x + b.size.x || Math.Abs(p.y - q.y) * 2 >= a.size.y + b.size.y)
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
					Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
				}
			touching = now;
		}
	}

	public static class Time
	{
		public static float deltaTime => 0.02f;
		public static int frameCount { get; internal set; }
		public static float time => frameCount * deltaTime;
	}

	public enum KeyCode
	{
		Space, C, LeftArrow, RightArrow, UpArrow, DownArrow
	}

	/// <summary>Fed by the host: keys held, keys and the mouse button pressed for this frame, the mouse position.</summary>
	public static class Input
	{
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		public static int mouseButton = -1;
		/// <summary>In screen pixels, 0,0 at the bottom left.</summary>
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
		public static bool GetKey(KeyCode key) => held.Contains(key) || pressed.Contains(key);
		public static bool GetMouseButtonDown(int button) => mouseButton == button;

		internal static void Clear()
		{
			pressed.Clear();
			mouseButton = -1;
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	/// <summary>In GUI coordinates: 0,0 at the top left.</summary>
	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString() => $"({x}, {y}, {width}, {height})";
	}

	public sealed class GUISkin : Object
	{
	}

	public static class GUI
	{
		public static GUISkin skin;

		/// <summary>True when this frame's left press falls inside the rect.</summary>
		public static bool Button(Rect position, string text)
		{
			Engine.buttons.Add((position, text));
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			return Input.GetMouseButtonDown(0) && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>Hits the nearest object in front of the ray whose enabled collider holds its point; on a tie, the newest.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			var hit = Enumerable.Reverse(Engine.objects)
				.Where(o => o.collider != null && o.collider.enabled && o.collider.Holds(ray.origin.x, ray.origin.y))
				.Where(o => o.transform.position.z >= ray.origin.z && o.transform.position.z - ray.origin.z <= distance)
				.OrderBy(o => o.transform.position.z).FirstOrDefault();
			hitInfo = new RaycastHit { transform = hit?.transform };
			return hit != null;
		}
	}

	public sealed class Collision
	{
		public GameObject gameObject;
	}

	/// <summary>One peer: what is sent over the network is done locally and printed.</summary>
	public static class Network
	{
		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
		{
			var clone = Object.Instantiate(prefab, position, rotation);
			Engine.Print("network: spawned " + clone.name + " at " + position);
			return clone;
		}

		public static void Destroy(GameObject gameObject)
		{
			Engine.Print("network: removed " + gameObject.name);
			Object.Destroy(gameObject);
		}

		public static void Disconnect()
		{
			Engine.Print("network: disconnected");
			Engine.running = false;
		}
	}

	/// <summary>Kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
	}
}
