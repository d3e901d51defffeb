// A plain stand-in for the Unity engine, written from the game's own calls: objects, messages,
// coroutines, frames and scene loading run for real; what a player would see or hear is written
// to the console. There is no renderer, physics or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Base of all engine objects; a destroyed one compares equal to null.
	/// </summary>
	public class Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<(Object target, float time)> destroys = new List<(Object, float)>();
		internal bool destroyed;

		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();

		public static Object[] FindObjectsOfType(Type type) =>
			scene.Where(g => g.activeSelf).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray<Object>();

		/// <summary>
		/// Copies the component's object with all its components, active, and returns the copy's matching component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject from = ((Component)original).gameObject, copy = new GameObject(from.name + "(Clone)");
			copy.components = from.components.Select(c => (Component)c.MemberwiseClone()).ToList();
			copy.components.ForEach(c => c.gameObject = copy);
			copy.transform = (Transform)copy.components[0];
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy.components[from.components.IndexOf((Component)original)];
		}

		/// <summary>
		/// Destroys a GameObject with its components, or one component, after delay seconds of game time.
		/// </summary>
		public static void Destroy(Object obj, float delay = 0)
		{
			destroys.Add((obj, Time.time + delay));
		}

		internal static void DestroyNow(Object obj)
		{
			GameObject owner = obj as GameObject;
			Component[] parts = owner != null ? owner.components.ToArray() : new[] { (Component)obj };
			if (owner != null)
				scene.Remove(owner);
			else
				parts[0].gameObject.components.Remove(parts[0]);
			obj.destroyed = true;
			foreach (Component part in parts)
			{
				part.destroyed = true;
				(part as MonoBehaviour)?.Call("OnDestroy");
			}
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public Transform transform;

		public bool activeSelf = true;

		public bool activeInHierarchy => activeSelf;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Finds an object of the loaded scene by name, inactive ones too.
		/// </summary>
		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name);

		public void SendMessage(string method, object value = null)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
				script.Call(method, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name => gameObject.name;

		public Transform transform => gameObject.transform;

		public AudioSource audio => GetComponent<AudioSource>();

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal static List<(IEnumerator routine, float time)> routines = new List<(IEnumerator, float)>();
		internal bool awoken, started;

		/// <summary>
		/// Calls the script's own method of that name, public or private, with the value converted to its parameter's type.
		/// </summary>
		internal object Call(string method, object value = null)
		{
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			return info?.Invoke(this, info.GetParameters().Select(p => Convert.ChangeType(value, p.ParameterType)).ToArray());
		}

		/// <summary>
		/// Runs the coroutine to its first yield now; the frame resumes it when its wait has passed.
		/// </summary>
		public void StartCoroutine(string methodName) => Resume((IEnumerator)Call(methodName));

		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Quaternion rotation;

		public void Translate(Vector3 translation) => position = position + translation;
	}

	public struct Quaternion
	{
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0, 1, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static float Distance(Vector3 a, Vector3 b) =>
			MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	/// <summary>
	/// Orthographic, 100 pixels a unit, centred on an 800×600 screen.
	/// </summary>
	public class Camera : Component
	{
		public static Camera main => FindObjectOfType(typeof(Camera)) as Camera;

		public Vector3 WorldToScreenPoint(Vector3 p) =>
			new Vector3(400 + (p.x - transform.position.x) * 100, 300 + (p.y - transform.position.y) * 100, p.z - transform.position.z);
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play() => Console.WriteLine(name + " plays " + clip?.name);

		public void Stop() => Console.WriteLine(name + " stops " + clip?.name);
	}

	/// <summary>
	/// A blank placeholder with a name.
	/// </summary>
	public class AudioClip : Object
	{
	}

	/// <summary>
	/// A blank placeholder.
	/// </summary>
	public class Texture2D : Object
	{
	}

	/// <summary>
	/// Stands in for the renderer: writes the object's name and each new text.
	/// </summary>
	public class TextMesh : Component
	{
		string _text;

		public string text
		{
			get => _text;
			set => Console.WriteLine(name + ": " + (_text = value));
		}
	}

	public enum KeyCode { None, Escape, A }

	public enum EventType { None, MouseDown }

	public static class Input
	{
		public static Vector3 mousePosition;

		/// <summary>
		/// The key held, and the one held at the frame before.
		/// </summary>
		public static KeyCode key, held;

		public static bool GetKeyDown(KeyCode code) => code == key && code != held;
	}

	public class Event
	{
		public static Event current = new Event();

		public EventType type;

		public int clickCount;
	}

	public static class Screen
	{
		public static bool showCursor = true;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	/// <summary>
	/// Kept in memory; the default value when unset.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => values.GetValueOrDefault(key, defaultValue);

		public static void SetInt(string key, int value) => values[key] = value;
	}

	/// <summary>
	/// Draws nothing: there is no renderer.
	/// </summary>
	public static class Gizmos
	{
		public static void DrawLine(Vector3 from, Vector3 to)
		{
		}
	}

	public static class Time
	{
		public static float time;
	}

	public static class Application
	{
		/// <summary>
		/// The build's levels in order, each with the code that builds its objects.
		/// </summary>
		public static List<(string name, Action build)> levels = new List<(string, Action)>();
		static int pending = -1;

		public static int loadedLevel;

		public static string loadedLevelName => levels[loadedLevel].name;

		public static void LoadLevel(int index) => pending = index;

		/// <summary>
		/// A name not in the build's levels loads nothing.
		/// </summary>
		public static void LoadLevel(string name) => pending = levels.FindIndex(l => l.name == name);

		public static void OpenURL(string url) => Console.WriteLine("opens " + url);

		public static void Quit() => Console.WriteLine("the game quits");

		/// <summary>
		/// Runs one frame: a pending level load, Awake, Start, Update with due coroutines, OnGUI with
		/// Event.current, due destroys. After it no event is held; a key stays held until the start lets go.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.time += seconds;
			if (pending >= 0)
			{
				loadedLevel = pending;
				pending = -1;
				Object.scene.Clear();
				Object.destroys.Clear();
				MonoBehaviour.routines.Clear();
				Console.WriteLine("Scene " + loadedLevelName);
				levels[loadedLevel].build();
			}
			foreach (MonoBehaviour script in Scripts().Where(s => !s.awoken))
			{
				script.awoken = true;
				script.Call("Awake");
			}
			foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
			{
				script.started = true;
				script.Call("Start");
			}
			Scripts().ForEach(s => s.Call("Update"));
			foreach (var due in MonoBehaviour.routines.Where(r => r.time <= Time.time).ToList())
			{
				MonoBehaviour.routines.Remove(due);
				MonoBehaviour.Resume(due.routine);
			}
			Scripts().ForEach(s => s.Call("OnGUI"));
			foreach (var due in Object.destroys.Where(d => d.time <= Time.time).ToList())
			{
				Object.destroys.Remove(due);
				Object.DestroyNow(due.target);
			}
			Event.current = new Event();
			Input.held = Input.key;
		}

		static List<MonoBehaviour> Scripts() =>
			Object.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
	}
}
