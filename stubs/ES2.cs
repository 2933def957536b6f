// Stand-in for Easy Save 2 (ES2): values kept by key in a file, so they outlive the run.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

public static class ES2
{
	public static string file = Path.Combine (AppContext.BaseDirectory, "es2-save.txt");

	static Dictionary<string, string> read ()
	{
		if (!File.Exists (file))
			return new Dictionary<string, string> ();
		return File.ReadAllLines (file).Select (l => l.Split ('=', 2)).ToDictionary (p => p [0], p => p [1]);
	}

	public static void Save<T> (T value, string key)
	{
		Dictionary<string, string> saved = read ();
		saved [key] = Convert.ToString (value, CultureInfo.InvariantCulture);
		File.WriteAllLines (file, saved.Select (p => p.Key + "=" + p.Value));
	}

	/// <summary>The type's default when the key is absent.</summary>
	public static T Load<T> (string key)
	{
		string value;
		return read ().TryGetValue (key, out value) ? (T)Convert.ChangeType (value, typeof(T), CultureInfo.InvariantCulture) : default(T);
	}

	public static bool Exists (string key)
	{
		return read ().ContainsKey (key);
	}
}
