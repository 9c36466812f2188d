// Stand-in for the Unity engine's runtime services: Time, Debug, Application, Screen, Input,
// PlayerPrefs (kept in a plain text file), Resources (what the host registered) and SceneManager.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, unscaledTime, unscaledDeltaTime;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount;
		internal static void Advance(float dt)
		{
			unscaledDeltaTime = dt;
			unscaledTime += dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}
		internal static void Reset() { time = deltaTime = unscaledTime = unscaledDeltaTime = 0; timeScale = 1; frameCount = 0; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); Engine.Errors.Add(Convert.ToString(message)); }
		public static void LogException(Exception e)
		{
			string where = e.StackTrace == null ? "" : e.StackTrace.Split('\n').FirstOrDefault()?.Trim();
			Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " " + where);
			Engine.Errors.Add(e.ToString());
		}
	}

	public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate = -1;
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
		public static void Quit() { Console.WriteLine("Application.Quit"); PlayerPrefs.Save(); Engine.QuitRequested = true; }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class Input
	{
		/// <summary>The device's tilt; the host sets it.</summary>
		public static Vector3 acceleration;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class PlayerPrefs
	{
		/// <summary>The file the saved values are kept in; the host and the tests choose it.</summary>
		public static string path = "playerprefs.txt";
		static Dictionary<string, object> values;
		static bool dirty;

		static Dictionary<string, object> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, object>();
			if (!File.Exists(path)) return values;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length < 3) continue;
				string raw = Unescape(string.Join("\t", parts.Skip(2)));
				if (parts[1] == "int") values[parts[0]] = int.Parse(raw, CultureInfo.InvariantCulture);
				else if (parts[1] == "float") values[parts[0]] = float.Parse(raw, CultureInfo.InvariantCulture);
				else values[parts[0]] = raw;
			}
			return values;
		}
		/// <summary>Forgets what was read, so the file is read again (a new run).</summary>
		public static void Reload() { values = null; dirty = false; }

		static void Set(string key, object v) { Values()[key] = v; dirty = true; }
		public static void SetInt(string key, int v) { Set(key, v); }
		public static void SetFloat(string key, float v) { Set(key, v); }
		public static void SetString(string key, string v) { Set(key, v ?? ""); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int d) { object v; return Values().TryGetValue(key, out v) && v is int ? (int)v : d; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float d) { object v; return Values().TryGetValue(key, out v) && v is float ? (float)v : d; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string d) { object v; return Values().TryGetValue(key, out v) && v is string ? (string)v : d; }
		public static void Save() { dirty = true; Flush(); }
		/// <summary>Every saved value, for the host's `prefs` command.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All() { return Values().OrderBy(p => p.Key, StringComparer.Ordinal); }

		internal static void Flush()
		{
			if (!dirty) return;
			dirty = false;
			File.WriteAllLines(path, All().Select(p => p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t"
				+ Escape(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\n", "\\n"); }
		static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\\\", "\\"); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.LoadResource(path); }
		public static T Load<T>(string path) where T : Object { return (T)As(Engine.LoadResource(path), typeof(T)); }
		public static Object[] LoadAll(string path, Type type) { return Engine.LoadAllResources(path).Select(o => As(o, type)).Where(o => o != null).ToArray(); }
		public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
		static Object As(Object o, Type type)
		{
			if (o == null || type.IsInstanceOfType(o)) return o;
			if (o is GameObject && typeof(Component).IsAssignableFrom(type)) return ((GameObject)o).GetComponent(type);
			return null;
		}
	}

	public class AsyncOperation : YieldInstruction { }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static void LoadScene(string name) { Engine.LoadScene(name); }
		public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off, On }
}
