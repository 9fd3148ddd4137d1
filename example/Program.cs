using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the host's part. It registers the scenes, loads "Loading", and plays the
/// commands typed on standard input through the engine's loop; when input ends the game quits
/// as Application.Quit does (and so saves).
/// </summary>
public static class Host {
	public static void Main () {
		Scenes.Register ();
		SceneManager.LoadScene ("Loading");
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) Do (line);
		Application.Quit ();
	}

	/// <summary>Plays one command: wait S, tap NAME, drag NAME X Y, click NAME, pause, resume or show.</summary>
	public static void Do (string command) {
		Console.WriteLine ("> " + command);
		string[] word = command.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return;
		switch (word [0]) {
		case "wait":
			Engine.Run (Number (word [1]));
			break;
		case "tap":
			Mouse (word [1], null);
			break;
		case "drag":
			Mouse (word [1], new Vector3 (Number (word [2]), Number (word [3]), 0));
			break;
		case "click":
			GameObject go = Find (word [1]);
			Button button = go == null ? null : go.GetComponent<Button> ();
			if (button == null) Console.WriteLine ("no button " + word [1]);
			else if (!button.Press ()) Console.WriteLine (word [1] + " is off");
			break;
		case "pause":
			Engine.Broadcast ("OnApplicationFocus", false);
			Engine.Broadcast ("OnApplicationPause", true);
			break;
		case "resume":
			Engine.Broadcast ("OnApplicationPause", false);
			Engine.Broadcast ("OnApplicationFocus", true);
			break;
		case "show":
			Show ();
			break;
		default:
			Console.WriteLine ("unknown command " + word [0]);
			break;
		}
	}

	static float Number (string text) {
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	/// <summary>The first active object of that name, or else a copy made of it.</summary>
	static GameObject Find (string name) {
		return GameObject.Find (name) ?? GameObject.Find (name + "(Clone)");
	}

	static void Mouse (string name, Vector3? to) {
		GameObject go = Find (name);
		if (go == null) Console.WriteLine ("no " + name);
		else Mouse (go, to);
	}

	/// <summary>Presses the object where it stands, drags it to a world point when one is given, and lets go.</summary>
	public static void Mouse (GameObject go, Vector3? to) {
		Input.mousePosition = go.transform.position;
		go.SendMessage ("OnMouseDown");
		if (to.HasValue) {
			Input.mousePosition = to.Value;
			go.SendMessage ("OnMouseDrag");
		}
		go.SendMessage ("OnMouseUp");
	}

	static void Show () {
		GameController gc = GameController.gamecl;
		if (gc != null) {
			List<GameObject>[] pens = { gc.listcote1, gc.listcote2, gc.listcote3, gc.listcote4, gc.listcote5, gc.listcote6 };
			GameObject[] cotes = { gc.cote1, gc.cote2, gc.cote3, gc.cote4, gc.cote5, gc.cote6 };
			Console.WriteLine ("coins " + gc.coin + ", gems " + gc.gem + ", cps " + gc.cps + ", maxlevel " + gc.maxlevel + ", pen " + (Array.FindIndex (cotes, c => c.activeSelf) + 1));
			for (int i = 0; i < 6; i++) {
				IEnumerable<WalkRandom> sheep = pens [i].Where (p => p != null).Select (p => p.GetComponent<WalkRandom> ()).OrderBy (w => w.lv);
				Console.WriteLine ("pen " + (i + 1) + ": " + string.Join (", ", sheep.Select (w => "lv" + w.lv + " " + w.gameObject.name + " at " + w.transform.position)));
			}
		}
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text> ()) Console.WriteLine ("text " + text.name + ": " + text.text);
		foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button> ()) Console.WriteLine ("button " + button.name + ": " + (button.interactable ? "on" : "off"));
	}
}
