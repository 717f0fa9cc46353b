// Runs the host's scenes in this process, from a new start each time, and gives back what they printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static string Run(string scene, params string[] steps) { return Run(null, scene, steps); }

	// prefs: what the prefs file holds at the start.
	public static string Run(Action prefs, string scene, params string[] steps)
	{
		Reset();
		prefs?.Invoke();
		return Then(() => Host.Start(scene), steps);
	}

	// Goes on from where the last run stopped.
	public static string Then(Action first, params string[] steps)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			first?.Invoke();
			foreach (string step in steps) Host.Run(step);
		}
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	public static string More(params string[] steps) { return Then(null, steps); }

	public static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(o => o.name == name); }

	// Every static of the game as it stood before any test ran.
	static readonly Dictionary<FieldInfo, object> first = typeof(MenuManager).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral && !f.IsInitOnly)
		.ToDictionary(f => f, f => f.GetValue(null));

	// A new start of the program: no objects, no prefs, every static of the game back to its first value (a game singleton made anew).
	static void Reset()
	{
		Engine.Reset();
		foreach (var f in first)
			f.Key.SetValue(null, f.Value != null && f.Value.GetType().Assembly == typeof(MenuManager).Assembly ? Activator.CreateInstance(f.Value.GetType()) : f.Value);
	}
}
