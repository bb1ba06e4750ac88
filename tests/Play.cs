using System;
using System.IO;
using System.Linq;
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
}
