// Drives the game as the Host does (same stand-in, same scenes.json, same commands), with its data in a
// fresh temporary folder, and reads back what the screens show.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The environment variable and Engine.output are process-wide, so tests run one at a time.
/// </summary>
public class Game
{
	public readonly List<string> log = new List<string> ();
	public readonly string data;

	public Game (string dataFolder = null)
	{
		// A new GUID folder per Game keeps each test's saves apart. Passing an existing folder
		// restarts the program on those saves.
		data = dataFolder ?? Path.Combine (Path.GetTempPath (), "cricket-test-" + Guid.NewGuid ().ToString ("N"));
		Directory.CreateDirectory (data);
		// This is set before Program.Start so the start reads and writes under this folder.
		Environment.SetEnvironmentVariable ("CRICKET_DATA", data);
		Engine.output = log.Add;
		Program.Start ();
	}

	// Runs Host commands; returns what they printed.
	public List<string> Do (params string[] commands)
	{
		// Only lines logged from here on are returned, so output from earlier calls on the same
		// Game stays out.
		int from = log.Count;
		foreach (string c in commands) Program.Command (c);
		return log.Skip (from).ToList ();
	}

	// The text that the active Text at this path shows (null if none).
	public string Text (string path)
	{
		// If several active objects share the path, the first Text found wins.
		return Engine.AllActive ().Where (t => t.path == path).SelectMany (t => t.GetComponents<Text> ()).Select (t => t.text).FirstOrDefault ();
	}

	public string Scene { get { return Engine.activeScene; } }
}
