// Runs the host's scenes in this process, from a new start each time, and gives back what they printed.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static string Run(string scene, params string[] steps)
	{
		Reset();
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

	// A new start of the program: no objects, no prefs, every static of the game back to its first value.
	static void Reset()
	{
		Engine.Reset();
		foreach (Type t in typeof(MenuManager).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
				f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (t.TypeInitializer == null) continue;
			// reflection runs a type initializer only once; a call from emitted code runs it again.
			DynamicMethod init = new DynamicMethod("init", null, Type.EmptyTypes, t, true);
			ILGenerator il = init.GetILGenerator();
			il.Emit(OpCodes.Call, t.TypeInitializer);
			il.Emit(OpCodes.Ret);
			init.Invoke(null, null);
		}
	}
}
