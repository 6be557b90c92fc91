// The engine stand-in's own host side: no engine has this class. It plays the engine's part for the
// scripts (Awake, Start, Update, coroutines, key presses) and keeps the log of every effect that has
// no speaker, browser, store or other scene here.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace StandIn
{
	public static class Host
	{
		/// <summary>Unscaled seconds that one frame lasts.</summary>
		public const float FrameTime = 0.02f;
		/// <summary>Each effect and print, in order, as written to the console.</summary>
		public static readonly List<string> Log = new List<string>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
		static readonly List<Routine> routines = new List<Routine>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wait;
		}

		/// <summary>
		/// Runs one frame: Awake once for each behaviour whose object is active, Start once before its
		/// first Update, Update of each active and enabled behaviour in the order created, then the
		/// coroutines.
		/// </summary>
		public static void Frame()
		{
			keysUp.UnionWith(released);
			released.Clear();
			for (int i = 0; i < behaviours.Count; i++)
			{
				MonoBehaviour behaviour = behaviours[i];
				if (behaviour && !behaviour.awoken && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.awoken = true;
					Call(behaviour, "Awake");
				}
			}
			for (int i = 0; i < behaviours.Count; i++)
			{
				MonoBehaviour behaviour = behaviours[i];
				if (behaviour && behaviour.awoken && !behaviour.started && behaviour.isActiveAndEnabled)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			for (int i = 0, count = behaviours.Count; i < count; i++)
			{
				MonoBehaviour behaviour = behaviours[i];
				if (behaviour && behaviour.started && behaviour.isActiveAndEnabled)
					Call(behaviour, "Update");
			}
			foreach (Routine routine in routines.ToArray())
			{
				routine.wait -= Time.deltaTime;
				if (!routine.owner || routine.wait <= 0 && !Step(routine))
					routines.Remove(routine);
			}
			keysUp.Clear();
		}

		/// <summary>The key counts as released during the next frame.</summary>
		public static void ReleaseKey(KeyCode key)
		{
			released.Add(key);
		}

		/// <summary>Destroys every object and forgets saved values, time scale, keys, scene and log.</summary>
		public static void Reset()
		{
			foreach (GameObject gameObject in objects.ToArray())
				Object.Destroy(gameObject);
			objects.Clear();
			behaviours.Clear();
			routines.Clear();
			released.Clear();
			keysUp.Clear();
			Log.Clear();
			PlayerPrefs.saved.Clear();
			Time.timeScale = 1;
			Screen.current = ScreenOrientation.Unknown;
			SceneManager.active = "";
		}

		internal static void Write(string line)
		{
			System.Console.WriteLine(line);
			Log.Add(line);
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			if (Step(routine))
				routines.Add(routine);
		}

		static bool Step(Routine routine)
		{
			if (!routine.steps.MoveNext())
				return false;
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.wait = wait == null ? 0 : wait.seconds;
			return true;
		}

		/// <summary>Calls a script's message method, private or not, if it has one.</summary>
		internal static void Call(Component target, string method, params object[] args)
		{
			MethodInfo found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null)
				found.Invoke(target, BindingFlags.DoNotWrapExceptions, null, found.GetParameters().Length == 0 ? null : args, null);
		}
	}
}
