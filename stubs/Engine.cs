// Stand-in for the Unity engine, written for this project from what its scripts call; it is not Unity.
// A flat scene (an object's activeness is its own, not its parent's), script messages sent by name as the
// engine does, coroutines, Invoke, and a frame loop that the host runs with EngineLoop.RunFrame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return EngineLoop.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		public string name;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();

		/// <summary>Passing typeof(RectTransform) makes the transform a RectTransform, as UI objects have.</summary>
		public GameObject(string name = "New Game Object", params Type[] components)
		{
			this.name = name;
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			this.components.Add(transform);
			EngineLoop.objects.Add(this);
			foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
				AddComponent(type);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (activeSelf && component is Behaviour behaviour)
				behaviour.Activate();
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			foreach (Behaviour behaviour in components.OfType<Behaviour>().ToList()) {
				if (value)
					behaviour.Activate();
				else if (behaviour.enabled)
					behaviour.Send("OnDisable");
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Transform parent;
	}

	public class RectTransform : Transform
	{
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		bool awake;
		internal bool started;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (awake && gameObject.activeSelf)
					Send(value ? "OnEnable" : "OnDisable");
			}
		}

		/// <summary>Awake once, then OnEnable if enabled: the object became active or got this component while active.</summary>
		internal void Activate()
		{
			if (!awake) {
				awake = true;
				Send("Awake");
			}
			if (isEnabled)
				Send("OnEnable");
		}

		/// <summary>Calls the parameterless method of that name, private ones included, if the script has one.</summary>
		internal void Send(string message)
		{
			for (Type type = GetType(); type != null; type = type.BaseType) {
				MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
					| BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null) {
					method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine up to its first yield now; the frame loop resumes it later.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			EngineLoop.Resume(routine);
		}

		public void Invoke(string methodName, float time)
		{
			StartCoroutine(InvokeLater(methodName, time));
		}

		IEnumerator InvokeLater(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Send(methodName);
		}
	}

	public class Camera : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class HideInInspector : Attribute
	{
	}

	/// <summary>The host's side of the engine: it runs frames and unloads the scene.</summary>
	public static class EngineLoop
	{
		class Routine
		{
			public IEnumerator body;
			public int frame;
			public float resumeAt;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static int frameCount;

		/// <summary>One frame: Start where due, Update, coroutines and Invoke calls that are due, LateUpdate.</summary>
		public static void RunFrame(float deltaTime)
		{
			frameCount++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (Behaviour behaviour in Live().Where(b => !b.started)) {
				behaviour.started = true;
				behaviour.Send("Start");
			}
			foreach (Behaviour behaviour in Live().Where(b => b.started))
				behaviour.Send("Update");
			foreach (Routine routine in routines.ToList()) {
				if (routine.frame < frameCount && Time.time >= routine.resumeAt) {
					routines.Remove(routine);
					Resume(routine.body);
				}
			}
			foreach (Behaviour behaviour in Live().Where(b => b.started))
				behaviour.Send("LateUpdate");
			Input.pressed.Clear();
		}

		public static void RunFrames(int count, float deltaTime)
		{
			for (int i = 0; i < count; i++)
				RunFrame(deltaTime);
		}

		/// <summary>Unloads the scene: every object is deactivated (OnDisable) and forgotten, and time starts again.</summary>
		public static void Reset()
		{
			foreach (GameObject gameObject in objects.ToList())
				gameObject.SetActive(false);
			objects.Clear();
			routines.Clear();
			Input.pressed.Clear();
			Time.time = 0f;
			Time.timeScale = 1f;
			Application.quitRequested = false;
		}

		internal static void Resume(IEnumerator body)
		{
			if (!body.MoveNext())
				return;
			var wait = body.Current as WaitForSeconds;
			routines.Add(new Routine { body = body, frame = frameCount, resumeAt = wait == null ? 0f : Time.time + wait.seconds });
		}

		/// <summary>Enabled behaviours on active objects, checked as each is reached.</summary>
		static IEnumerable<Behaviour> Live()
		{
			return objects.ToList().SelectMany(o => o.components.OfType<Behaviour>().ToList())
				.Where(b => b.gameObject.activeSelf && b.enabled);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public enum KeyCode
	{
		Escape,
		Mouse0
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		/// <summary>The host's player: the key goes down and up during the next frame.</summary>
		public static void Press(KeyCode key)
		{
			pressed.Add(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return pressed.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return pressed.Contains(key);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
		}
	}

	public static class Screen
	{
		public static int width => 1280;
	}

	public static class Application
	{
		/// <summary>There is no player to close: Quit only records that it was asked.</summary>
		public static bool quitRequested { get; internal set; }

		public static void Quit()
		{
			quitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
