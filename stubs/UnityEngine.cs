// Stand-in for the Unity engine: the members this game calls, and a frame loop (Engine) for the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name, tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new()
		{
			// Unlike Unity, which calls Awake at once on an active object, Awake waits here for
			// the next Engine.Frame.
			components.Add(new T { gameObject = this });
			return (T)components.Last();
		}
	}
	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}
	public class Transform : Component
	{
		public Transform parent;
		List<Transform> children = new();

		public Transform GetChild(int index) => children[index];
		/// <summary>
		/// Unlike Unity, the old parent keeps this child listed, and a null parent throws.
		/// </summary>
		public void SetParent(Transform parent)
		{
			this.parent = parent;
			parent.children.Add(this);
		}
	}
	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>
		/// Unlike Unity, deactivating the object does not stop this routine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(routine); }
	}
	public class Collider : Component { }
	public class AudioListener : Component
	{
		public bool enabled = true;
	}
	public class Camera : Component
	{
		public static Camera main => Engine.scene.FirstOrDefault(g => g.tag == "MainCamera")?.GetComponent<Camera>();
	}
	public class WaitForSeconds(float seconds)
	{
		public float seconds = seconds;
	}
	public static class Time
	{
		public static float timeScale = 1, deltaTime;
	}
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are kept in memory only, unlike Unity, which saves them to disk.
		/// </summary>
		static Dictionary<string, int> values = new();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int value) ? value : defaultValue;
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}
	public static class Application
	{
		public static void OpenURL(string url) { Debug.Log("Opening " + url); }
	}

	// The engine's part: Clear drops the scene; Frame runs Awake, Start, Update and due coroutines.
	public static class Engine
	{
		public static List<GameObject> scene = new();
		static List<(float due, IEnumerator routine)> routines = new();
		static float time;

		public static void Clear()
		{
			scene.Clear();
			routines.Clear();
		}
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			List<MonoBehaviour> behaviours = scene.Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in behaviours.Where(b => !b.started)) Send(b, "Awake");
			foreach (var b in behaviours.Where(b => !b.started)) { b.started = true; Send(b, "Start"); }
			foreach (var b in behaviours) Send(b, "Update");
			foreach (var r in routines.Where(r => r.due <= time).ToList())
			{
				routines.Remove(r);
				Resume(r.routine);
			}
		}
		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
		}
		public static void Send(object target, string method, params object[] args)
		{
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
		}
	}
}
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName) { Debug.Log("Analytics: " + customEventName); }
	}
}
