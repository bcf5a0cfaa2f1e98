// Stand-in for the Unity 4 engine (UnityEngine): what the host gives the scripts (time, input,
// screen, saved preferences, the application, the log, the Java side of Android), and Engine,
// the stand-in's own frame step for the example and the tests. What only the host would see
// (a level loaded, a URL opened, a quit, a Java call) is written to the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		// Every line logged since the scene began.
		public static readonly List<string> log = new List<string>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		private static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> waiting = new List<(MonoBehaviour, IEnumerator, float)>();
		private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		private static float time;

		// One frame, as Unity runs it: Start, Update, the coroutines that are due, then the frame's Destroys.
		public static void Step()
		{
			foreach (MonoBehaviour script in Running()) if (started.Add(script)) script.Call("Start");
			foreach (MonoBehaviour script in Running()) if (started.Contains(script)) script.Call("Update");
			foreach (var wait in waiting.Where(w => w.due <= time).ToList())
			{
				waiting.Remove(wait);
				if (wait.owner.gameObject.activeSelf && GameObject.scene.Contains(wait.owner.gameObject)) Resume(wait.owner, wait.routine);
			}
			foreach (GameObject gone in doomed.ToList()) End(gone);
			doomed.Clear();
			time += Time.deltaTime;
		}

		// Ends the scene at once and forgets the host's state, so that a new scene starts clean.
		public static void Reset()
		{
			foreach (GameObject gone in GameObject.scene.ToList()) End(gone);
			doomed.Clear();
			waiting.Clear();
			started.Clear();
			log.Clear();
			PlayerPrefs.values.Clear();
			Application.loadedLevelName = null;
			Application.loadedLevel = 0;
			time = 0;
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			waiting.Add((owner, routine, time + (wait == null ? 0 : wait.seconds)));
		}

		private static List<MonoBehaviour> Running()
		{
			return GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
		}

		private static void End(GameObject gone)
		{
			if (!GameObject.scene.Remove(gone)) return;
			gone.transform.parent = null;
			if (!gone.activeSelf) return;
			foreach (MonoBehaviour script in gone.components.OfType<MonoBehaviour>().Where(s => s.enabled))
			{
				// As Unity does, an exception in one script is logged and the others still run.
				try { script.Call("OnDisable"); }
				catch (Exception e) { Debug.Log(e.GetType().Name + ": " + e.Message); }
			}
		}
	}

	public static class Time
	{
		public static float deltaTime = 1f / 32;
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Input
	{
		// The player's pointer, in screen pixels.
		public static Vector3 mousePosition;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static bool showCursor = true;
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void Save() { }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName;
		public static int loadedLevel;
		public static NetworkReachability internetReachability;

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			EndScene(name);
		}

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			EndScene(index.ToString());
		}

		// Loading a level ends the current scene's objects at the end of the frame.
		private static void EndScene(string level)
		{
			Debug.Log("Application.LoadLevel " + level);
			Engine.doomed.AddRange(GameObject.scene);
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
			Engine.log.Add(message + "");
		}
	}

	// The Java side is the device: a call is written to the log.
	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Debug.Log(className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T CallStatic<T>(string methodName, params object[] args) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(className);
		}
	}
}
