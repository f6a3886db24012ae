using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from an empty world with no PlayerPrefs, and fails it when a script threw on the way (the engine,
/// like Unity, logs such exceptions and goes on).
/// </summary>
public abstract class EngineTest : IDisposable
{
	protected EngineTest()
	{
		Engine.Reset();
		Engine.sceneBuilder = null;
		PlayerPrefs.DeleteAll();
	}

	public void Dispose()
	{
		Assert.Empty(Engine.errors);
	}

	/// <summary>Builds the kitchen scene as the host does and runs its first frames.</summary>
	protected static void StartKitchen()
	{
		Host.Start();
	}

	/// <summary>Runs host commands, one a line, and gives what they printed.</summary>
	protected static string Play(params string[] commands)
	{
		return Printed(() =>
		{
			foreach (string command in commands)
				Host.Execute(command);
		});
	}

	protected static string Printed(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try { action(); }
		finally { Console.SetOut(console); }
		return printed.ToString();
	}

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
