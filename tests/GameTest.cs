using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share the engine's statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with nothing saved, and steps the frames as the start program does.
/// </summary>
public abstract class GameTest
{
	protected GameTest ()
	{
		Engine.Clear();
		PlayerPrefs.saved.Clear();
		Input.mousePosition = default(Vector3);
		Application.levelAsked = -1;
		Application.urlOpened = null;
	}

	protected static void Frames (int count = 1)
	{
		for (int i = 0; i < count; i++) Engine.Step(Program.step);
	}

	protected static void Tap (float x, float y)
	{
		Program.Press(x, y, x, y);
	}

	protected static GameObject Find (string name)
	{
		return GameObject.Find(name);
	}

	protected static string Logged (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { action(); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}
}
