/*
 * Provides the base every test class builds on: helpers that make tagged objects, child objects
 * and prefabs, and that feed one button press or GUI click followed by one frame. Tests run one at
 * a time because World, Input, GUI and PlayerPrefs are static and shared. Results are read from
 * the drawn GUI items and from the World log.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty world and builds, as the scene loader does, the few objects it needs.
public abstract class GameTest
{
	protected GameTest() { World.Reset(); }

	/// <summary>
	/// The object's name and its tag are both set to the given string, so later lookups by tag find
	/// it.
	/// </summary>
	protected static GameObject Make(string tag, params Type[] parts)
	{
		var go = new GameObject(tag) { tag = tag };
		foreach (var part in parts) go.AddComponent(part);
		return go;
	}

	protected static GameObject Child(GameObject parent, string name, params Type[] parts)
	{
		var go = Make(name, parts);
		go.transform.parent = parent.transform;
		return go;
	}

	protected static GameObject Prefab(string tag, params Type[] parts)
	{
		var go = World.Prefab(tag);
		go.tag = tag;
		foreach (var part in parts) go.AddComponent(part);
		return go;
	}

	protected static void Press(string name)
	{
		Input.Press(name);
		World.Frame();
	}

	protected static void Click(string name)
	{
		GUI.click = name;
		World.Frame();
	}

	/// <summary>
	/// Matches an item by its text or by its style name, so label checks and texture or style
	/// checks use the same call.
	/// </summary>
	protected static bool Drawn(string textOrStyle) => GUI.items.Any(i => i.text == textOrStyle || i.style == textOrStyle);

	/// <summary>
	/// Only log lines that begin with "Error" fail the test, so warnings and other messages pass.
	/// </summary>
	protected static void NoErrors() => Assert.DoesNotContain(World.log, l => l.StartsWith("Error"));
}
