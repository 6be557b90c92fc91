// Engine stand-in: time, saved values, sound, the application, the screen, input, random numbers and
// the Inspector's attributes. There is no speaker, browser, store or screen here: each effect is
// written to the console and kept in StandIn.Host.Log.
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>Scaled: 0 while timeScale is 0.</summary>
		public static float deltaTime
		{
			get { return Host.FrameTime * timeScale; }
		}
	}

	/// <summary>Counts scaled time, so timeScale 0 holds a waiting coroutine.</summary>
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>Kept in memory.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return saved.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			saved[key] = value;
		}

		public static bool HasKey(string key)
		{
			return saved.ContainsKey(key);
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
		{
			Host.Write("PlayClipAtPoint " + clip.name);
		}
	}

	public static class Application
	{
		public static void Quit()
		{
			Host.Write("Quit");
		}

		public static void OpenURL(string url)
		{
			Host.Write("OpenURL " + url);
		}

		public static void LoadLevel(string name)
		{
			SceneManager.LoadScene(name);
		}
	}

	public enum ScreenOrientation { Unknown = 0, LandscapeLeft = 3 }

	public static class Screen
	{
		internal static ScreenOrientation current;

		/// <summary>Written to the log when it changes.</summary>
		public static ScreenOrientation orientation
		{
			get { return current; }
			set
			{
				if (value != current)
					Host.Write("Screen.orientation " + value);
				current = value;
			}
		}
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		/// <summary>True during the frame after StandIn.Host.ReleaseKey.</summary>
		public static bool GetKeyUp(KeyCode key)
		{
			return Host.keysUp.Contains(key);
		}
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		/// <summary>From min up to, not including, max.</summary>
		public static int Range(int min, int max)
		{
			return source.Next(min, max);
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class HideInInspectorAttribute : Attribute
	{
	}
}
