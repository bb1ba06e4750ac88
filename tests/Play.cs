using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Runs the start on the commands a player types and returns what it printed.
/// </summary>
static class Play
{
	public static string Commands (params string[] commands)
	{
		var output = new StringWriter ();
		var console = Console.Out;
		Console.SetOut (output);
		try {
			Program.Run (new StringReader (string.Join ("\n", commands)));
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	public static string Times (int count, string command)
	{
		return string.Join ("\n", Enumerable.Repeat (command, count));
	}

	/// <summary>
	/// Both fighters take their tenth hit in the same physics step before a frame runs.
	/// </summary>
	public static void BothFallInOneFrame (string level)
	{
		Commands (level, "frames 1", Times (9, "hit player enemy"), Times (9, "hit enemy player"));
		GameObject.Find ("player").SendMessage ("OnTriggerEnter", GameObject.Find ("enemy").GetComponent<Collider> ());
		GameObject.Find ("enemy").SendMessage ("OnTriggerEnter", GameObject.Find ("player").GetComponent<Collider> ());
		Engine.Frame ();
	}
}
