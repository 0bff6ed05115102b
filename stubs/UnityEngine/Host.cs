// Stand-in for the Unity engine: the host's part, the only surface that is not Unity's. The player
// and the tests register the level loader, mark prefabs and run frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<PendingInvoke> invokes = new List<PendingInvoke>();
		internal static double time;
		internal static float deltaTime;
		internal static int frame;
		static Action<string> levelLoader;
		static string pendingLevel;
		static bool loading;
		static List<MonoBehaviour> pendingWake = new List<MonoBehaviour>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>
		/// Errors logged so far, exceptions of scripts among them.
		/// </summary>
		public static int errors;

		internal sealed class PendingInvoke
		{
			internal MonoBehaviour owner;
			internal string methodName;
			internal double due;

			internal PendingInvoke(MonoBehaviour owner, string methodName, double due)
			{
				this.owner = owner;
				this.methodName = methodName;
				this.due = due;
			}
		}

		public static void SetLevelLoader(Action<string> loader)
		{
			levelLoader = loader;
		}

		/// <summary>
		/// Makes the object and its children an asset: never found, woken or updated.
		/// </summary>
		public static void MarkPrefab(GameObject prefab)
		{
			prefab.isPrefab = true;
			foreach (Transform child in prefab.transform.children)
				MarkPrefab(child.gameObject);
		}

		/// <summary>
		/// Runs one frame; true when it ended with a level load.
		/// </summary>
		public static bool Step(float delta)
		{
			frame++;
			deltaTime = delta;
			time += delta;
			List<MonoBehaviour> behaviours = LiveBehaviours();
			foreach (MonoBehaviour b in behaviours)
			{
				if (!b.started && !b.destroyed)
				{
					b.started = true;
					CallMessage(b, "Start", null);
				}
			}
			foreach (MonoBehaviour b in behaviours)
			{
				if (!b.destroyed)
					CallMessage(b, "Update", null);
			}
			foreach (PendingInvoke invoke in invokes.ToArray())
			{
				if (invoke.owner.destroyed)
					invokes.Remove(invoke);
				else if (invoke.due <= time + 0.0001)
				{
					invokes.Remove(invoke);
					CallMessage(invoke.owner, invoke.methodName, null);
				}
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner.destroyed)
					c.done = true;
				if (c.done || c.lastFrame == frame || (c.waitFor != null && !c.waitFor.done) || c.resumeAt > time + 0.0001)
					continue;
				Advance(c);
			}
			coroutines.RemoveAll(IsDone);
			EndFrame();
			if (pendingLevel == null)
				return false;
			LoadLevel();
			return true;
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in all.ToArray())
			{
				if (go.destroyed || go.isPrefab || !go.activeInHierarchy)
					continue;
				foreach (Component c in go.components)
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.awoken)
						behaviours.Add(b);
				}
			}
			return behaviours;
		}

		internal static void Quit()
		{
			foreach (MonoBehaviour b in LiveBehaviours())
				CallMessage(b, "OnApplicationQuit", null);
			PlayerPrefs.Save();
		}

		static bool IsDone(Coroutine c)
		{
			return c.done;
		}

		static bool IsDestroyed(GameObject go)
		{
			return go.destroyed;
		}

		static void EndFrame()
		{
			while (destroyQueue.Count > 0)
			{
				Object[] queued = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in queued)
					DestroyNow(o);
			}
			all.RemoveAll(IsDestroyed);
		}

		internal static void RequestLevel(string name)
		{
			pendingLevel = name;
		}

		/// <summary>
		/// Destroys every object not kept by DontDestroyOnLoad, builds the level, then wakes its
		/// objects in creation order.
		/// </summary>
		static void LoadLevel()
		{
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in all.ToArray())
			{
				if (!go.isPrefab && !Root(go).persistent)
					DestroyNow(go);
			}
			EndFrame();
			Application.loadedLevelName = name;
			loading = true;
			levelLoader(name);
			loading = false;
			MonoBehaviour[] woken = pendingWake.ToArray();
			pendingWake.Clear();
			foreach (MonoBehaviour b in woken)
				WakeComponent(b);
		}

		/// <summary>
		/// Destroys every object, kept ones and prefabs too, and forgets pending work.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in all.ToArray())
				DestroyNow(go);
			all.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingWake.Clear();
			pendingLevel = null;
		}

		static GameObject Root(GameObject go)
		{
			while (go.transform.parentTransform != null)
				go = go.transform.parentTransform.gameObject;
			return go;
		}

		static void DestroyNow(Object o)
		{
			GameObject go = o as GameObject;
			if (go != null)
			{
				if (go.destroyed)
					return;
				foreach (Transform child in go.transform.children.ToArray())
					DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray())
					DestroyComponent(c);
				go.destroyed = true;
				if (go.transform.parentTransform != null)
					go.transform.parentTransform.children.Remove(go.transform);
				return;
			}
			Component component = o as Component;
			if ((object)component != null && !(component is Transform))
				DestroyComponent(component);
		}

		static void DestroyComponent(Component component)
		{
			if (component.destroyed)
				return;
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null && behaviour.awoken)
				CallMessage(behaviour, "OnDestroy", null);
			component.destroyed = true;
			component.gameObject.components.Remove(component);
		}

		internal static void Wake(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				WakeComponent(c);
			foreach (Transform child in go.transform.children.ToArray())
			{
				if (child.gameObject.activeSelfFlag)
					Wake(child.gameObject);
			}
		}

		/// <summary>
		/// Awake runs once the object is active; inside the level loader, after the whole level is
		/// built.
		/// </summary>
		internal static void WakeComponent(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.awoken || b.destroyed)
				return;
			if (loading)
			{
				pendingWake.Add(b);
				return;
			}
			if (b.gameObject.isPrefab || !b.gameObject.activeInHierarchy)
				return;
			b.awoken = true;
			CallMessage(b, "Awake", null);
		}

		internal static Object[] Find(Type type, bool first)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in all.ToArray())
			{
				if (go.destroyed || go.isPrefab || !go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					found.Add(go);
				foreach (Component c in go.components)
				{
					if (!c.destroyed && type.IsInstanceOfType(c))
						found.Add(c);
				}
				if (first && found.Count > 0)
					break;
			}
			return found.ToArray();
		}

		/// <summary>
		/// A method of a script by name, public or not, declared on the type or a base below
		/// MonoBehaviour.
		/// </summary>
		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= 1)
					{
						found = m;
						break;
					}
				}
			}
			methods[key] = found;
			return found;
		}

		/// <summary>
		/// Calls a message; a returned IEnumerator runs as a coroutine, and an exception is logged.
		/// </summary>
		internal static void CallMessage(MonoBehaviour b, string name, object value)
		{
			MethodInfo method = FindMethod(b.GetType(), name);
			if (method == null)
				return;
			try
			{
				object result = method.Invoke(b, method.GetParameters().Length == 0 ? null : new object[] { value });
				if (result is IEnumerator)
					b.StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
			}
		}

		internal static void Advance(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				LogException(e);
				return;
			}
			object yielded = c.routine.Current;
			c.lastFrame = frame;
			c.waitFor = yielded as Coroutine;
			c.resumeAt = yielded is WaitForSeconds ? time + ((WaitForSeconds)yielded).seconds : 0;
		}

		static void LogException(Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}
	}

	public static class Application
	{
		public static string loadedLevelName = string.Empty;

		/// <summary>
		/// The level loads at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Host.RequestLevel(name);
		}

		/// <summary>
		/// Sends OnApplicationQuit to every live behaviour, then writes PlayerPrefs to disk.
		/// </summary>
		public static void Quit()
		{
			Host.Quit();
		}
	}

	public static class Time
	{
		public static float time
		{
			get { return (float)Host.time; }
		}

		public static float deltaTime
		{
			get { return Host.deltaTime; }
		}
	}
}
