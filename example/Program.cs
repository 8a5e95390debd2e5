// The start: does the engine's part for the game's scripts. It loads the intro, then reads
// commands from standard input, one a line, and runs the frames they ask for. It prints, each line
// led by the game time, the scenes loaded, the log and the GUI items whenever they change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program
{
	static readonly string[] Buttons = { "Fire1", "Fire2", "Fire3", "soundstop", "stop", "change", "space" };
	// The script types that show looks for on an object (the stand-in lists no object's components).
	static readonly Type[] Scripts = typeof(effect).Assembly.GetTypes().Concat(typeof(BlurEffect).Assembly.GetTypes())
		.Where(t => t.IsSubclassOf(typeof(MonoBehaviour))).OrderBy(t => t.Name).ToArray();
	static List<string> drawn = new List<string>();

	static void Main()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		World.Reset();
		World.logged = Say;
		Scenes.Register();
		Application.LoadLevel("intro");
		Step();
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line == "") continue;
			Say(line.StartsWith("#") ? line : "> " + line);
			if (!line.StartsWith("#")) Do(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		}
		if (Application.hasQuit) Say("quit");
	}

	static void Say(string text) => Console.WriteLine($"[{Time.time,6:0.00}] {text}");

	static void Do(string[] w)
	{
		string cmd = w[0], a = w.Length > 1 ? w[1] : null, b = w.Length > 2 ? w[2] : null;
		if (cmd == "wait" && w.Length == 2 && float.TryParse(a, out float seconds))
		{
			// Counted in frames, so that a wait also passes while the game is paused.
			for (int n = Math.Max(1, (int)Math.Round(seconds / Time.frameStep)); n > 0 && !Application.hasQuit; n--) Step();
		}
		else if (cmd == "press" && w.Length == 2 && Buttons.Contains(a))
			Input.Press(a);
		else if (cmd == "axis" && w.Length == 3 && (a == "Horizontal" || a == "Vertical") && float.TryParse(b, out float value))
			Input.SetAxis(a, value);
		else if (cmd == "click" && w.Length >= 2)
		{
			GUI.click = string.Join(" ", w.Skip(1));
			Step();
			if (GUI.click != null) Say("nothing drawn named " + GUI.click);
			GUI.click = null;
		}
		else if ((cmd == "hit" || cmd == "touch") && w.Length == 3)
		{
			GameObject one = Find(a), other = Find(b);
			if (one == null || other == null) return;
			if (cmd == "touch")
				one.SendMessage("OnControllerColliderHit", new ControllerColliderHit(other), SendMessageOptions.DontRequireReceiver);
			else
			{
				one.SendMessage("OnCollisionEnter", new Collision(other), SendMessageOptions.DontRequireReceiver);
				other.SendMessage("OnCollisionEnter", new Collision(one), SendMessageOptions.DontRequireReceiver);
			}
		}
		else if (cmd == "show" && w.Length == 2)
			Show(Find(a));
		else
			Say("unknown command: " + string.Join(" ", w));
	}

	static GameObject Find(string tag)
	{
		var go = GameObject.FindWithTag(tag);
		if (go == null) Say("no object tagged " + tag);
		return go;
	}

	// One frame, then the GUI items that went away and those that came.
	static void Step()
	{
		World.Frame();
		var now = GUI.items.Select(i => i.ToString()).ToList();
		List<string> gone = Minus(drawn, now), came = Minus(now, drawn);
		if (gone.Count == 1 && came.Count == 1)
			Say("gui ~ " + came[0]);
		else
		{
			foreach (var item in gone) Say("gui - " + item);
			foreach (var item in came) Say("gui + " + item);
		}
		drawn = now;
	}

	static List<string> Minus(List<string> a, List<string> b)
	{
		var rest = b.ToList();
		return a.Where(x => !rest.Remove(x)).ToList();
	}

	static void Show(GameObject go)
	{
		if (go == null) return;
		Say(go.name + " at " + go.transform.position);
		foreach (var type in Scripts)
			if (go.GetComponent(type) is MonoBehaviour s && s.GetType() == type)
				foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
					Say(type.Name + "." + f.Name + " = " + Text(f.GetValue(s)));
	}

	static string Text(object v) => v switch
	{
		null => "null",
		UnityEngine.Object o => o ? o.name : "null",
		string s => s,
		IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Text)) + "]",
		_ => v.ToString(),
	};
}
