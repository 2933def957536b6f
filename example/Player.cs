/*
 * Drives the game from typed commands: Main starts a scene (TitleScreen unless an argument names
 * another) and hands each line of standard input to Do until input ends. Do turns look into a
 * printed list of active objects and tap into a Button click or an OnMouseDown message. It turns
 * drag into press, pointer move, drag and release messages, and wait into frames of engine time.
 * Only wait advances time, so Update calls and coroutine waits move on only then.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The Unity player's part: starts the game on a scene, then turns typed lines into taps, drags and
/// passing time: look, tap NAME, drag NAME ONTO, wait SECONDS.
/// </summary>
public static class Player
{
	/// <summary>
	/// Wait is run in steps of this length: wait 1 gives Math.Round(1 / 0.05) = 20 frames, and wait
	/// 0.02 rounds to zero frames.
	/// </summary>
	const double frame = 0.05;

	public static void Main (string[] args)
	{
		Start (args.Length > 0 ? args [0] : "TitleScreen");
		string line;
		while ((line = Console.ReadLine ()) != null)
			Do (line);
	}

	/// <summary>A fresh start of the game, on the named scene.</summary>
	public static void Start (string scene)
	{
		Engine.sceneLoader = Scenes.Build;
		// Destroys even DontDestroyOnLoad objects, which LoadLevel alone would keep, so each start
		// is fresh; the list is copied because destroying removes from Engine.objects.
		foreach (GameObject go in Engine.objects.ToList ())
			UnityEngine.Object.Destroy (go);
		Application.LoadLevel (scene);
	}

	public static void Do (string line)
	{
		// The limit of 2 keeps the rest whole, so "tap GUI Text" finds the object whose name holds
		// a space; drag splits its rest again on spaces.
		string[] words = line.Trim ().Split (' ', 2);
		string rest = words.Length > 1 ? words [1] : "";
		double seconds;
		if (words [0] == "look")
			look ();
		else if (words [0] == "tap")
			tap (rest);
		else if (words [0] == "drag")
			drag (rest.Split (' '));
		else if (words [0] == "wait" && double.TryParse (rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			for (int i = 0; i < Math.Round (seconds / frame); i++)
				Engine.Frame (frame);
		else if (words [0] != "")
			Console.WriteLine ("unknown: " + line + " (look, tap NAME, drag NAME ONTO, wait SECONDS)");
	}

	static void look ()
	{
		foreach (GameObject go in Engine.objects.Where (o => o.activeInHierarchy)) {
			Transform t = go.transform;
			// Image is taken over SpriteRenderer, and TextMeshProUGUI over TextMeshPro and
			// GUIText.
			Sprite sprite = go.GetComponent<Image> ()?.sprite ?? go.GetComponent<SpriteRenderer> ()?.sprite;
			string text = go.GetComponent<TextMeshProUGUI> ()?.text ?? go.GetComponent<TextMeshPro> ()?.text ?? go.GetComponent<GUIText> ()?.text;
			string line = go.name + (sprite != null ? " " + sprite.name : "") + (text != null ? " \"" + text + "\"" : "");
			line += " at (" + number (t.position.x) + ", " + number (t.position.y) + ")";
			// Scale is printed only when it is not 1, so the Sizes shapes show scale (1.5, 1.5) or
			// (0.75, 0.75).
			if (t.localScale.x != 1 || t.localScale.y != 1)
				line += " scale (" + number (t.localScale.x) + ", " + number (t.localScale.y) + ")";
			Console.WriteLine (line);
		}
	}

	static string number (float value)
	{
		// At most two decimals and no trailing zeros: 1.60 prints 1.6 and 0.333 prints 0.33.
		return value.ToString ("0.##", CultureInfo.InvariantCulture);
	}

	/// <summary>Its Button, or OnMouseDown where it has none but a collider.</summary>
	static void tap (string name)
	{
		// Find skips objects hidden by an inactive parent, so those cannot be tapped.
		GameObject go = GameObject.Find (name);
		Button button = go ? go.GetComponent<Button> () : null;
		if (button != null) {
			try {
				button.onClick.Invoke ();
			} catch (Exception e) {
				// A listener's exception is reported and the command loop goes on.
				Engine.Report ("tap " + name, e);
			}
		} else if (go && touchable (go))
			Engine.Send (go, "OnMouseDown");
		else
			Console.WriteLine ("nothing to tap called " + name);
	}

	/// <summary>Presses NAME, moves the pointer to where ONTO stands, drags and releases.</summary>
	static void drag (string[] names)
	{
		GameObject go = GameObject.Find (names [0]);
		GameObject onto = names.Length == 2 ? GameObject.Find (names [1]) : null;
		// Only the dragged object needs an enabled BoxCollider2D; the drop target may be any
		// active object.
		if (!go || !onto || !touchable (go)) {
			Console.WriteLine ("drag takes a shape that can be dragged and the name of where to drop it");
			return;
		}
		Engine.Send (go, "OnMouseDown");
		Camera camera = Camera.main;
		// World units per pixel of the orthographic camera: size 5 over height 768 gives 10 / 768.
		float unit = camera.orthographicSize * 2 / Screen.height;
		Vector3 target = onto.transform.position;
		// Inverse of Camera.ScreenToWorldPoint: a target at (0, 0.5) with the camera at the origin
		// lands at pixel (512, 384 + 38.4 = 422.4).
		Input.mousePosition = new Vector3 (Screen.width / 2f + (target.x - camera.transform.position.x) / unit, Screen.height / 2f + (target.y - camera.transform.position.y) / unit, 0);
		// A single drag message moves the shape straight to the target before the release checks
		// the drop.
		Engine.Send (go, "OnMouseDrag");
		Engine.Send (go, "OnMouseUp");
	}

	static bool touchable (GameObject go)
	{
		BoxCollider2D collider = go.GetComponent<BoxCollider2D> ();
		return collider != null && collider.enabled;
	}
}
