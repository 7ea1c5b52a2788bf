// Stand-in for the Unity engine's services: Time, Input, PlayerPrefs, Resources, Application, Debug, Handheld, WWW and SceneManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static Vector3 acceleration { get; internal set; }
	}

	/// <summary>Kept in a file in the working folder, so saved values outlive a restart.</summary>
	public static class PlayerPrefs
	{
		public static string FilePath = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
				}
				return values;
			}
		}

		static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
		}

		static string Get(string key, char kind)
		{
			return Values.TryGetValue(key, out string v) && v.Length > 0 && v[0] == kind ? v.Substring(1) : null;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string v = Get(key, 'i');
			return v == null ? defaultValue : int.Parse(v);
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Get(key, 's') ?? defaultValue;
		}

		public static void SetInt(string key, int value) { Values[key] = "i" + value; Save(); }
		/// <summary>
		/// Line breaks in the value become spaces, since the file holds one entry per line; Unity's
		/// PlayerPrefs keeps the string as given. Every Set here also writes the file at once,
		/// where Unity writes on Save or quit.
		/// </summary>
		public static void SetString(string key, string value) { Values[key] = "s" + value.Replace("\n", " "); Save(); }

		public static void DeleteAll() { Values.Clear(); Save(); }

		/// <summary>The saved value as text, or null: for the host.</summary>
		public static string Raw(string key)
		{
			return Values.TryGetValue(key, out string v) ? v.Substring(1) : null;
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path)
		{
			string txt = Path.Combine(Folder, path + ".txt");
			if (File.Exists(txt)) return new TextAsset { name = path, text = File.ReadAllText(txt) };
			string png = Path.Combine(Folder, path + ".png");
			if (File.Exists(png)) return Sprite.FromPng(path, File.ReadAllBytes(png));
			return null;
		}

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		public static string identifier = "com.example.drivingschool";
		public static bool quitRequested;

		internal static void Log(string condition, string stackTrace, LogType type)
		{
			if (logMessageReceived != null) logMessageReceived(condition, stackTrace, type);
			else Console.WriteLine(condition);
		}

		/// <summary>
		/// Only logs the address; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			// Only logs and sets quitRequested; a Unity player quits.
			quitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Application.Log(message == null ? "Null" : message.ToString(), "", LogType.Log); }
		public static void LogError(object message) { Application.Log(message == null ? "Null" : message.ToString(), "", LogType.Error); }

		public static void LogException(Exception e)
		{
			string at = (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim();
			Application.Log(e.GetType().Name + ": " + e.Message + (string.IsNullOrEmpty(at) ? "" : "\n  " + at), e.StackTrace, LogType.Exception);
		}

		/// <summary>
		/// Draws nothing; Unity draws the line in the editor's Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }

		/// <summary>Pauses the editor; a player has none, so this only says so.</summary>
		public static void Break() { Log("Debug.Break"); }
	}

	public static class Handheld
	{
		/// <summary>
		/// Only logs; Unity vibrates the device.
		/// </summary>
		public static void Vibrate() { Debug.Log("Handheld.Vibrate"); }
	}

	/// <summary>A real HTTP GET; Redirect, when set, is asked instead of the address the code names.</summary>
	public class WWW
	{
		public static string Redirect;
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly System.Threading.Tasks.Task task;

		public WWW(string url)
		{
			task = Fetch(Redirect ?? url);
		}

		async System.Threading.Tasks.Task Fetch(string url)
		{
			try
			{
				HttpResponseMessage r = await client.GetAsync(url);
				text = await r.Content.ReadAsStringAsync();
				if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.InnerException?.Message ?? e.Message;
			}
		}

		public bool isDone { get { return task.IsCompleted; } }

		/// <summary>Frames take no real time here, so a coroutine waiting on a request waits for its answer.</summary>
		internal void Finish() { task.Wait(); }
		public string error { get; private set; }
		public string text { get; private set; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }

		/// <summary>The load happens at the end of the frame; an unknown name logs the error and gives null.</summary>
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			if (!Engine.scenes.ContainsKey(sceneName))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.\nTo add a scene to the build settings use the menu File->Build Settings...");
				return null;
			}
			Engine.sceneToLoad = sceneName;
			Engine.loadOperation = new AsyncOperation();
			return Engine.loadOperation;
		}
	}
}

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}
}
