// The host: plays Unity's part for the scripts. It loads a scene, runs frames and delivers what a
// player does, read as one command a line from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	/// <summary>Where the console and the answers go; tests collect them here.</summary>
	public static Action<string> Print = Console.WriteLine;

	public static void Main(string[] args)
	{
		Console.OutputEncoding = Encoding.UTF8;
		// Null when the variable is unset.
		WWW.Redirect = Environment.GetEnvironmentVariable("WWW_REDIRECT");
		// With no argument the menu scene loads.
		Start(args.Length > 0 ? args[0] : "MenuScene");
		string line;
		// Stops at end of input or once a script asks the application to quit.
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			Execute(line);
		}
	}

	/// <summary>Registers the game's scenes, loads one and runs its first frame.</summary>
	public static void Start(string scene)
	{
		// The quit flag is cleared and the handler removed before being added, so calling Start
		// again neither stops at once nor prints each log line twice.
		Application.quitRequested = false;
		Application.logMessageReceived -= OnLog;
		Application.logMessageReceived += OnLog;
		Scenes.Register();
		// Time scale is reset to 1 before loading, so a pause left over from a previous run does
		// not carry into the new scene.
		Time.timeScale = 1f;
		Engine.LoadScene(scene);
		Engine.Frame();
	}

	static void OnLog(string condition, string stackTrace, LogType type)
	{
		Print(type == LogType.Error ? "Error: " + condition : condition);
	}

	public static void Execute(string line)
	{
		// Splits at the first space only: "call PauseMen.Pause" gives the command "call" and the
		// rest "PauseMen.Pause".
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		try
		{
			switch (words[0])
			{
				// A blank line or one whose first word is "#" does nothing.
				case "": case "#": break;
				case "call": Call(rest); break;
				case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
				// The key press is followed by one frame so scripts can read it.
				case "key": Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest)); Engine.Frame(); break;
				case "enter": Touch(rest, "OnTriggerEnter"); break;
				case "stay": Touch(rest, "OnTriggerStay"); break;
				case "exit": Touch(rest, "OnTriggerExit"); break;
				case "hit": Hit(rest); break;
				case "tilt": Engine.Tilt(float.Parse(rest, CultureInfo.InvariantCulture)); break;
				case "set": Set(rest); break;
				case "show": Show(Named(rest).transform, 0); break;
				case "pref": Print(rest + " = " + (PlayerPrefs.Raw(rest) ?? "(not set)")); break;
				case "scene": Print("scene: " + SceneManager.GetActiveScene().name); break;
				default: Print("unknown command: " + words[0]); break;
			}
		}
		catch (Exception e)
		{
			// Any failure prints the line and the inner exception's message, and the read loop
			// goes on.
			Print("! " + line + ": " + (e.InnerException ?? e).Message);
		}
	}

	public static void Wait(float seconds)
	{
		// Sixty frames per simulated second, rounded: 0.5 runs 30 frames, 0.01 rounds 0.6 up to 1,
		// and 0.005 gives 0.3, which rounds to 0.
		for (int i = (int)Math.Round(seconds * 60f); i > 0 && !Application.quitRequested; i--)
		{
			Engine.Frame();
		}
	}

	/// <summary>An active object by name, else an inactive one: a button may name a hidden panel.</summary>
	public static GameObject Named(string name)
	{
		// Objects active in the hierarchy sort first; OrderBy is stable, so ties keep the order of
		// Engine.Objects.
		GameObject g = Engine.Objects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();
		if (g == null) throw new ArgumentException("no object named " + name);
		return g;
	}

	/// <summary>The active component of a script or engine type, by its class name.</summary>
	public static Component Active(string typeName)
	{
		// Searches the assembly holding CanvasManager and then the engine's by simple class name;
		// the first type found wins.
		Type t = new[] { typeof(CanvasManager).Assembly, typeof(GameObject).Assembly }
			.SelectMany(a => a.GetTypes()).FirstOrDefault(x => x.Name == typeName);
		if (t == null) throw new ArgumentException("no type " + typeName);
		// Takes the first component on an active object that is that type or derived from it.
		Component c = Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Component>())
			.FirstOrDefault(x => t.IsInstanceOfType(x));
		if (c == null) throw new ArgumentException("no active " + typeName);
		return c;
	}

	/// <summary>
	/// Turns a command argument into the parameter's type: a GameObject or component by object
	/// name, and a Vector3 from "x,y,z".
	/// </summary>
	static object Convert(string arg, Type type)
	{
		if (type == typeof(int)) return int.Parse(arg);
		if (type == typeof(float)) return float.Parse(arg, CultureInfo.InvariantCulture);
		if (type == typeof(bool)) return bool.Parse(arg);
		if (type == typeof(GameObject)) return Named(arg);
		// Takes the first component of that type on the named object; First throws when there is
		// none.
		if (typeof(Component).IsAssignableFrom(type)) return Named(arg).GetComponents<Component>().First(type.IsInstanceOfType);
		if (type == typeof(Vector3))
		{
			float[] v = arg.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
			return new Vector3(v[0], v[1], v[2]);
		}
		// Any other type receives the text unchanged.
		return arg;
	}

	static void Call(string rest)
	{
		// "Type.Method argument": everything after the first space is one argument, so it may
		// contain spaces.
		string[] parts = rest.Split(new[] { ' ' }, 2);
		string[] tm = parts[0].Split('.');
		Component c = Active(tm[0]);
		int args = parts.Length > 1 ? 1 : 0;
		// Only public methods whose parameter count matches count; the first such one found is
		// called.
		MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == tm[1] && x.GetParameters().Length == args);
		if (m == null) throw new ArgumentException("no public method " + parts[0] + " taking " + args + " argument(s)");
		object[] values = args == 0 ? new object[0] : new[] { Convert(parts[1], m.GetParameters()[0].ParameterType) };
		try
		{
			m.Invoke(c, values);
		}
		catch (TargetInvocationException e)
		{
			// Exceptions thrown inside the invoked method go to the log instead of reaching
			// Execute's catch.
			Debug.LogException(e.InnerException);
		}
	}

	static void Set(string rest)
	{
		string[] parts = rest.Split(new[] { ' ' }, 2);
		string[] tm = parts[0].Split('.');
		Component c = Active(tm[0]);
		// A public field of that name is tried first, then a property.
		FieldInfo f = c.GetType().GetField(tm[1]);
		if (f != null)
		{
			f.SetValue(c, Convert(parts[1], f.FieldType));
			return;
		}
		PropertyInfo p = c.GetType().GetProperty(tm[1]);
		if (p == null) throw new ArgumentException("no member " + parts[0]);
		p.SetValue(c, Convert(parts[1], p.PropertyType));
	}

	/// <summary>The active object that the Player meets, and the Player.</summary>
	static GameObject Meeting(string name, out GameObject player)
	{
		// The player is found by the Player tag; the named object must be active in the hierarchy.
		player = GameObject.FindWithTag("Player");
		GameObject other = Named(name);
		if (player == null || !other.activeInHierarchy) throw new ArgumentException("no active Player or " + name);
		return other;
	}

	/// <summary>The Player's collider meets the named object's trigger; both get the message.</summary>
	static void Touch(string name, string message)
	{
		GameObject zone = Meeting(name, out GameObject player);
		Collider zoneCollider = zone.GetComponent<Collider>();
		// A disabled trigger collider blocks the message; a zone with no collider still gets it,
		// with a null collider sent to the player.
		if (zoneCollider != null && !zoneCollider.enabled) return;
		// The zone receives the player's collider and the player receives the zone's, as both
		// sides of a real trigger would.
		Engine.SendToObject(zone, message, player.GetComponent<Collider>());
		Engine.SendToObject(player, message, zoneCollider);
	}

	static void Hit(string name)
	{
		GameObject other = Meeting(name, out GameObject player);
		// Each side gets a Collision built from the other; unlike Touch, no collider is checked.
		Engine.SendToObject(other, "OnCollisionEnter", new Collision(player));
		Engine.SendToObject(player, "OnCollisionEnter", new Collision(other));
	}

	static string Tint(Graphic g)
	{
		Color32 c = g.color;
		// Opaque white is left out so only tinted graphics show a colour.
		return c.r == 255 && c.g == 255 && c.b == 255 && c.a == 255 ? "" : " " + c;
	}

	static void Show(Transform t, int depth)
	{
		GameObject g = t.gameObject;
		// Indents two spaces per depth and marks objects whose own active flag is off.
		StringBuilder sb = new StringBuilder(new string(' ', depth * 2) + g.name + (g.activeSelf ? "" : " (inactive)"));
		foreach (Component c in g.GetComponents<Component>())
		{
			switch (c)
			{
				// Size 14 is left out; other sizes and the font name, when set, are shown.
				case Text x: sb.Append(" Text=\"" + x.text + "\"" + Tint(x) + (x.font ? " font=" + x.font.name : "") + (x.fontSize != 14 ? " size=" + x.fontSize : "")); break;
				// Fill is shown only below 1, with at most two decimals.
				case Image x: sb.Append(" Image=" + (x.sprite ? x.sprite.name : "-") + (x.fillAmount < 1f ? " fill=" + x.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) : "") + Tint(x)); break;
				case Button x: sb.Append(x.interactable ? " Button" : " Button(not interactable)"); break;
				case Animator x: sb.Append(" Animator=" + (x.state ?? "-") + (x.enabled ? "" : "(disabled)")); break;
				case AudioSource x: sb.Append(" Audio=" + (x.clip ? x.clip.name : "-") + (x.isPlaying ? " playing" : "") + (x.enabled ? "" : " disabled") + " pitch=" + x.pitch.ToString("0.0", CultureInfo.InvariantCulture) + (x.lastOneShot ? " last=" + x.lastOneShot.name : "")); break;
				case RectTransform x:
					// Only a non-zero position and a non-unit scale are printed.
					if (x.anchoredPosition.magnitude > 0f) sb.Append(" at=" + x.anchoredPosition);
					if (x.localScale != Vector3.one) sb.Append(" scale=" + x.localScale);
					break;
			}
		}
		Print(sb.ToString());
		// Children print depth first, in child order.
		for (int i = 0; i < t.childCount; i++)
		{
			Show(t.GetChild(i), depth + 1);
		}
	}
}
