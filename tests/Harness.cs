using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene through the example's host on fresh saved preferences and keeps what it prints.</summary>
public abstract class Harness
{
	protected readonly List<string> Output = new List<string>();

	protected Harness()
	{
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "drivingschool-tests-prefs.txt");
		PlayerPrefs.DeleteAll();
		WWW.Redirect = "http://127.0.0.1:9/";
		Program.Print = Output.Add;
	}

	protected void Start(string scene, params string[] prefs)
	{
		for (int i = 0; i < prefs.Length; i += 2)
		{
			if (int.TryParse(prefs[i + 1], out int n)) PlayerPrefs.SetInt(prefs[i], n);
			else PlayerPrefs.SetString(prefs[i], prefs[i + 1]);
		}
		Program.Start(scene);
	}

	/// <summary>Runs the commands, one a line, and returns what they printed.</summary>
	protected string Run(string commands)
	{
		int from = Output.Count;
		foreach (string line in commands.Split('\n')) Program.Execute(line);
		return string.Join("\n", Output.Skip(from));
	}

	/// <summary>A web server on this machine that answers 200, for the game's network checks.</summary>
	protected static System.Net.HttpListener Serve()
	{
		var server = new System.Net.HttpListener();
		string url = "http://127.0.0.1:" + (20000 + System.Environment.ProcessId % 20000) + "/";
		server.Prefixes.Add(url);
		server.Start();
		new System.Threading.Thread(() =>
		{
			while (server.IsListening)
			{
				try { var c = server.GetContext(); c.Response.StatusCode = 200; c.Response.Close(); } catch { }
			}
		}).Start();
		WWW.Redirect = url;
		return server;
	}

	protected static GameObject Obj(string name) { return Program.Named(name); }

	protected static T Get<T>(string name) where T : Component { return Program.Named(name).GetComponent<T>(); }

	protected static string Text(string name) { return Get<UnityEngine.UI.Text>(name).text; }
}
