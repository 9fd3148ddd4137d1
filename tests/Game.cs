using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One start of the game for a test: the example's scenes on a fresh engine, with PlayerPrefs in a
/// file of the test's own, played through the example's commands. Static fields go back to their
/// first values, as they are when the app starts.
/// </summary>
public sealed class Game : IDisposable {
	static readonly Dictionary<FieldInfo, object> statics = Statics ();
	readonly string prefs = Path.GetTempFileName ();

	public Game () {
		Environment.SetEnvironmentVariable ("UNITY_PLAYERPREFS", prefs);
		AndroidInAppPurchaseManager.owned.Clear ();
		Reset ();
		Scenes.Register ();
	}

	static Dictionary<FieldInfo, object> Statics () {
		Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object> ();
		foreach (Type type in typeof (GameController).Assembly.GetTypes ().Concat (typeof (Engine).Assembly.GetTypes ()))
			if (!type.IsGenericTypeDefinition)
				foreach (FieldInfo f in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsInitOnly && !f.IsLiteral) values [f] = f.GetValue (null);
		return values;
	}

	static void Reset () {
		foreach (KeyValuePair<FieldInfo, object> f in statics) f.Key.SetValue (null, f.Value);
		Engine.Reset ();
		UnityEngine.Random.InitState (1);
	}

	/// <summary>A returning player: past the tutorial, with these keys saved.</summary>
	public Game Returning (params (string key, int value)[] keys) {
		PlayerPrefs.SetInt ("sheepv1", 1);
		PlayerPrefs.SetInt ("tutorial", 1);
		foreach ((string key, int value) in keys) PlayerPrefs.SetInt (key, value);
		return this;
	}

	public Game Load (string scene = "GamePlay") {
		SceneManager.LoadScene (scene);
		return this;
	}

	/// <summary>Quits, as the player leaving the app, and starts again on the same PlayerPrefs.</summary>
	public Game Restart () {
		Application.Quit ();
		Reset ();
		return Load ();
	}

	public Game Do (params string[] commands) {
		foreach (string command in commands) Host.Do (command);
		return this;
	}

	/// <summary>Sets the stored exit time this many seconds back, as if the player had been away.</summary>
	public static void Away (int seconds) {
		DateTime then = DateTime.Now.AddSeconds (-seconds);
		PlayerPrefs.SetInt ("timeout", (int)(then - then.Date).TotalSeconds);
		PlayerPrefs.SetInt ("dateout", then.DayOfYear);
	}

	public static GameController gc {
		get { return GameController.gamecl; }
	}

	public static UIcontroller uic {
		get { return UnityEngine.Object.FindObjectsOfType<UIcontroller> () [0]; }
	}

	public static T Find<T> (string name) where T : Component {
		return UnityEngine.Object.FindObjectsOfType<T> ().FirstOrDefault (c => c.name == name);
	}

	public static string Text (string name) {
		return Find<Text> (name).text;
	}

	public static bool On (string button) {
		return Find<Button> (button).interactable;
	}

	/// <summary>The sheep of that level in a pen's list.</summary>
	public static List<GameObject> Sheep (List<GameObject> pen, int lv) {
		return pen.Where (p => p != null && p.GetComponent<WalkRandom> ().lv == lv).ToList ();
	}

	/// <summary>Drags the first sheep of that name onto another sheep.</summary>
	public Game DragOnto (string name, GameObject target) {
		Vector3 to = target.transform.position;
		return Do (string.Format (System.Globalization.CultureInfo.InvariantCulture, "drag {0} {1} {2}", name, to.x, to.y));
	}

	public void Dispose () {
		File.Delete (prefs);
		Assert.Empty (Engine.errors);
	}
}
