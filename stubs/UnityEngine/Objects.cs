// Stand-in for the Unity engine, which can't be had here: only the members that the game's scripts,
// Walk_Basic and the start call. Objects, components and behaviours of the one scene that Engine runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		static bool Gone(Object o) => (object)o == null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : (object)a == b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>Clones a GameObject with copies of its components, each bound to the clone.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var from = (GameObject)original;
			var clone = new GameObject(from.name + "(Clone)") { tag = from.tag };
			clone.components.Clear();
			foreach (var c in from.components)
				clone.components.Add(c.CloneTo(clone));
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		/// <summary>Removes a GameObject or Component at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj != null)
				Engine.doomed.Add(obj);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();

		/// <summary>A new GameObject is live in the scene; Engine.Asset takes a prefab out of it.</summary>
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public Transform transform => GetComponent<Transform>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public Camera camera => GetComponent<Camera>();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public Collider collider => gameObject.collider;
		public Camera camera => gameObject.camera;
		public AudioSource audio => GetComponent<AudioSource>();
		public NetworkView networkView => GetComponent<NetworkView>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		internal Component CloneTo(GameObject owner)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			if (c is MonoBehaviour b)
				b.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName));

		/// <summary>Runs the routine to its first yield now; Engine resumes it each frame.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine(this, routine);
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		internal bool done;
		float wakeAt;
		int steppedFrame;
		Coroutine waitingFor;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal bool Ready => Time.frameCount > steppedFrame && (waitingFor != null ? waitingFor.done : Time.time + 1e-4f >= wakeAt);

		internal void Step()
		{
			steppedFrame = Time.frameCount;
			waitingFor = null;
			try
			{
				done = !routine.MoveNext();
			}
			catch (Exception e)
			{
				Engine.Report(owner.GetType().Name + " coroutine", e);
				done = true;
			}
			if (done)
				return;
			wakeAt = Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
			waitingFor = routine.Current as Coroutine;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public sealed class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
	}

	public sealed class Renderer : Component
	{
		public bool enabled = true;
	}

	/// <summary>A box around the object's position; size is set per object.</summary>
	public sealed class Collider : Component
	{
		public bool enabled = true;
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Holds(float x, float y) => Math.Abs(x - transform.position.x) * 2 < size.x && Math.Abs(y - transform.position.y) * 2 < size.y;
	}

	/// <summary>An orthographic camera looking along +z: orthographicSize is half the screen's height in units.</summary>
	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera").Select(o => o.camera).FirstOrDefault(c => c != null && c.enabled);

		float UnitsPerPixel => 2 * orthographicSize / Screen.height;

		public Ray ScreenPointToRay(Vector3 position)
		{
			var at = transform.position;
			return new Ray(new Vector3(at.x + (position.x - Screen.width / 2f) * UnitsPerPixel, at.y + (position.y - Screen.height / 2f) * UnitsPerPixel, at.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var at = transform.position;
			return new Vector3((position.x - at.x) / UnitsPerPixel + Screen.width / 2f, (position.y - at.y) / UnitsPerPixel + Screen.height / 2f, position.z - at.z);
		}
	}

	public sealed class AudioClip : Object
	{
	}

	/// <summary>No sound device: each play prints a line with the clip's name.</summary>
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public void Play() => Engine.Print("music: " + clip?.name);

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.Print("sound: " + clip?.name + " at " + position);
	}

	public sealed class GUIText : Behaviour
	{
		public string text = "";
	}

	public sealed class GUITexture : Behaviour
	{
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
		public int fontSize;
	}

	public sealed class NetworkView : Behaviour
	{
		public bool isMine;
	}

	public sealed class RPC : Attribute
	{
	}

	public sealed class HideInInspector : Attribute
	{
	}
}
