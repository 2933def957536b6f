// Stand-in for iTween: Hash, MoveTo and MoveFrom; a tween reaches its end at once.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	/// <summary>Moves to the x, y and z that the hash holds; the others stay.</summary>
	public static void MoveTo (GameObject target, Hashtable args)
	{
		Vector3 p = target.transform.position;
		target.transform.position = new Vector3 (axis (args, "x", p.x), axis (args, "y", p.y), axis (args, "z", p.z));
	}

	public static void MoveTo (GameObject target, Vector3 position, float time)
	{
		target.transform.position = position;
	}

	/// <summary>Comes from the hash's position to where the object stands, so at its end it stands there.</summary>
	public static void MoveFrom (GameObject target, Hashtable args)
	{
	}

	static float axis (Hashtable args, string key, float current)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : current;
	}
}
