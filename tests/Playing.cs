using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Plays the example as a user would and reads what it prints.</summary>
public abstract class Playing
{
	protected static string Printed (Action play)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter ();
		Console.SetOut (printed);
		try {
			play ();
		} finally {
			Console.SetOut (console);
		}
		return printed.ToString ();
	}

	protected static string Start (string scene)
	{
		return Printed (() => Player.Start (scene));
	}

	protected static string Type (params string[] lines)
	{
		return Printed (() => {
			foreach (string line in lines)
				Player.Do (line);
		});
	}

	protected static string Level (int level)
	{
		Start ("LevelScreenScene");
		return Type ("tap Level" + level);
	}

	/// <summary>The named object's line of look, or null where it isn't shown.</summary>
	protected static string Seen (string name)
	{
		return Type ("look").Split ('\n').FirstOrDefault (line => line.StartsWith (name + " "));
	}

	/// <summary>The number an object shows, by its numbers/N sprite or its text.</summary>
	protected static int Number (string name)
	{
		return int.Parse (Regex.Match (Seen (name), @"(numbers/|"")(\d+)").Groups [2].Value);
	}

	/// <summary>How many of NAME1 ... NAMEcount are shown.</summary>
	protected static int Shown (string name, int count)
	{
		return Enumerable.Range (1, count).Count (i => Seen (name + i) != null);
	}

	/// <summary>The names of NAME1 ... NAMEcount whose line holds what; the others after them.</summary>
	protected static string[] Showing (string name, int count, string what)
	{
		return Enumerable.Range (1, count).Select (i => name + i).OrderBy (n => Seen (n).Contains (what) ? 0 : 1).ToArray ();
	}

	protected static float Y (string name)
	{
		return float.Parse (Regex.Match (Seen (name), @"at \([^,]+, ([^)]+)\)").Groups [1].Value);
	}
}
