// Stand-in for the Unity engine: only what the scripts call, and the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static void Destroy(GameObject obj) => PlayerLoop.destroyed.Add(obj);

		/// <summary>
		/// The copy keeps the original's name and is always active, unlike Unity, which appends
		/// (Clone) to the name and keeps the original's active state.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			original.components.Skip(1).ToList().ForEach(c => copy.AddComponent(c.GetType(), (Component)c.MemberwiseClone()));
			return copy;
		}

		public static T[] FindObjectsOfType<T>() =>
			GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new();
		internal List<Component> components = new();
		public string name;
		public Transform transform;
		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value)
		{
			bool wake = value && !activeSelf;
			activeSelf = value;
			if (wake)
			{
				components.ToList().ForEach(PlayerLoop.Wake);
			}
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		internal Component AddComponent(Type type, Component c = null)
		{
			foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>().Where(r => !components.Any(r.type.IsInstanceOfType)))
			{
				AddComponent(r.type);
			}
			c ??= (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (activeSelf)
			{
				PlayerLoop.Wake(c);
			}
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) => PlayerLoop.Run(routine);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;

		public void SetAsLastSibling()
		{
			GameObject.scene.Remove(gameObject);
			GameObject.scene.Add(gameObject);
		}
	}

	public class Canvas : Component
	{
		public int sortingOrder;
	}

	public struct Vector3(float x, float y, float z)
	{
		public float x = x, y = y, z = z;
	}

	public struct Quaternion(float x, float y, float z, float w)
	{
		public float x = x, y = y, z = z, w = w;
	}

	public class WaitForSeconds(float seconds)
	{
		internal float seconds = seconds;
	}

	public class SerializeField : Attribute
	{
	}

	public class RequireComponent(Type type) : Attribute
	{
		internal Type type = type;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory, unlike Unity, which saves them between runs.
		/// </summary>
		static Dictionary<string, int> ints = new();

		public static int GetInt(string key) => ints.GetValueOrDefault(key);

		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Screen
	{
		/// <summary>
		/// These are plain settable fields here, unlike Unity, where width and height are
		/// read-only.
		/// </summary>
		public static int width, height;
	}

	public static class Application
	{
		public static string bundleIdentifier;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class PlayerLoop
	{
		internal static List<GameObject> destroyed = new();
		static List<Component> starting = new();
		static HashSet<Component> awake = new();
		static Dictionary<IEnumerator, float> waiting = new();
		static float time;

		public static void PlayFrame(float seconds)
		{
			time += seconds;
			foreach (Component c in starting.ToArray())
			{
				starting.Remove(c);
				Call(c, "Start");
			}
			foreach (IEnumerator routine in waiting.Keys.Where(r => waiting[r] <= time).ToList())
			{
				waiting.Remove(routine);
				Run(routine);
			}
			GameObject.scene.RemoveAll(destroyed.Contains);
			destroyed.SelectMany(o => o.components).ToList().ForEach(c => Call(c, "OnDestroy"));
			destroyed.Clear();
		}

		internal static void Wake(Component c)
		{
			if (awake.Add(c))
			{
				starting.Add(c);
				Call(c, "Awake");
			}
			Call(c, "OnEnable");
		}

		internal static void Run(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				waiting[routine] = time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
			}
		}

		static void Call(Component c, string message) =>
			c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static string loadedScene;

		/// <summary>
		/// Only records and prints the name and unloads no objects, unlike Unity.
		/// </summary>
		public static void LoadScene(string sceneName) => Console.WriteLine("LoadScene " + (loadedScene = sceneName));
	}
}
