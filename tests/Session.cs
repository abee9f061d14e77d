using System;
using System.IO;
using Xunit;

// The engine is static, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Session {
	static StringWriter output;

	// Starts Play on a scene, runs the typed commands and returns what it has printed.
	public static string Run (string scene, params string[] commands) {
		output = new StringWriter ();
		Console.SetOut (output);
		Play.Start (scene);
		return Then (commands);
	}

	public static string Then (params string[] commands) {
		foreach (string command in commands) Play.Do (command);
		return output.ToString ();
	}
}
