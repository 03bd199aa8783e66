// Stand-in for Unity's static services (Time, Random, Input, Camera, Application, PlayerPrefs,
// Resources, Debug) and its yield instructions. Settings live in memory for the process; the
// random generator starts from a fixed seed so a session can be replayed.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;

		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)now; } }
	}

	public static class Random
	{
		static System.Random generator = new System.Random(0);

		public static void InitState(int seed) { generator = new System.Random(seed); }

		/// The max is excluded.
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public static class Input
	{
		public static Vector3 mousePosition;
	}

	/// Screen and world units are the same here.
	public class Camera
	{
		public static Camera main { get; } = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string lastURL;

		public static void LoadLevel(int index) { Engine.Load(index); }

		public static AsyncOperation LoadLevelAsync(string name) { return Engine.Load(name); }

		public static void OpenURL(string url)
		{
			lastURL = url;
			Debug.Log("[OpenURL] " + url);
		}
	}

	public class YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Resources
	{
		/// A sprite named by the path when a file of that path is shipped under Resources, else null.
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(file);
			if (!Directory.Exists(dir) || Directory.GetFiles(dir, Path.GetFileName(file) + ".*").Length == 0)
				return null;
			return new Sprite(path) as T;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}
}
