using System;
using System.IO;
using Xunit;

// The engine is static, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Session {
	// Starts Play on a scene, runs the typed commands and returns what it printed.
	public static string Run (string scene, params string[] commands) {
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		Play.Start (scene);
		foreach (string command in commands) Play.Do (command);
		return output.ToString ();
	}
}
