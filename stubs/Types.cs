// Stand-in for the Unity engine (UnityEngine): the value types, services and components that the
// scripts use, with only the members they call. There is no screen, sound device or renderer:
// components of that kind keep their state and draw or play nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 MoveTowards (Vector2 current, Vector2 target, float maxDistanceDelta) {
			return Vector3.MoveTowards (current, target, maxDistanceDelta);
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}

		public override string ToString () {
			return ((Vector3)this).ToString ();
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 (float x, float y) : this (x, y, 0) {
		}

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator * (float d, Vector3 a) {
			return a * d;
		}

		public static Vector3 operator / (Vector3 a, float d) {
			return new Vector3 (a.x / d, a.y / d, a.z / d);
		}

		/// <summary>Equal when closer than 1e-5, as the engine compares vectors.</summary>
		public static bool operator == (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f;
		}

		public static bool operator != (Vector3 a, Vector3 b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Vector3 v && v == this;
		}

		public override int GetHashCode () {
			return (x, y, z).GetHashCode ();
		}

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		/// <summary>Moves at most maxDistanceDelta towards target, and returns target itself once within reach.</summary>
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance (current, target);
			if (distance <= maxDistanceDelta || distance == 0) return target;
			return current + (target - current) / distance * maxDistanceDelta;
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color green { get { return new Color (0, 1, 0, 1); } }
	}

	public static class Mathf {
		public static float Pow (float f, float p) {
			return (float)Math.Pow (f, p);
		}

		public static float Sqrt (float f) {
			return (float)Math.Sqrt (f);
		}

		public static float Log10 (float f) {
			return (float)Math.Log10 (f);
		}

		/// <summary>Halves round to even, as the engine's does.</summary>
		public static int RoundToInt (float f) {
			return (int)Math.Round (f);
		}
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		public static void InitState (int seed) {
			generator = new System.Random (seed);
		}

		/// <summary>The upper bound is excluded.</summary>
		public static int Range (int min, int max) {
			return max <= min ? min : generator.Next (min, max);
		}

		/// <summary>Both bounds are included.</summary>
		public static float Range (float min, float max) {
			return min + (float)generator.NextDouble () * (max - min);
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static int frameCount { get; internal set; }
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public enum NetworkReachability {
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application {
		public static bool isEditor {
			get { return false; }
		}

		/// <summary>The device's network: a local network unless a test's own call sets another.</summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}

		/// <summary>Sends OnApplicationQuit to every script and ends the loop.</summary>
		public static void Quit () {
			if (Engine.quit) return;
			Engine.Broadcast ("OnApplicationQuit");
			Engine.quit = true;
			PlayerPrefs.Save ();
		}

		public static AsyncOperation LoadLevelAsync (string name) {
			return SceneManagement.SceneManager.LoadSceneAsync (name);
		}
	}

	/// <summary>
	/// Kept in a plain text file, one key a line: its type, its name and its value, tab-separated
	/// and escaped. UNITY_PLAYERPREFS names the file (default playerprefs.txt in the working
	/// folder); changes are written at the end of each frame and on quit.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs;
		static string path;
		static bool dirty;

		static Dictionary<string, object> Prefs {
			get {
				if (prefs == null) Load ();
				return prefs;
			}
		}

		static void Load () {
			prefs = new Dictionary<string, object> ();
			path = Environment.GetEnvironmentVariable ("UNITY_PLAYERPREFS") ?? "playerprefs.txt";
			if (!File.Exists (path)) return;
			foreach (string line in File.ReadAllLines (path)) {
				string[] part = line.Split ('\t');
				if (part.Length != 3) continue;
				string key = Uri.UnescapeDataString (part [1]), value = Uri.UnescapeDataString (part [2]);
				prefs [key] = part [0] == "int" ? int.Parse (value, CultureInfo.InvariantCulture) : (object)value;
			}
		}

		internal static void Reload () {
			prefs = null;
			dirty = false;
		}

		internal static void Save () {
			if (!dirty) return;
			dirty = false;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, object> p in prefs)
				lines.Add ((p.Value is int ? "int" : "string") + "\t" + Uri.EscapeDataString (p.Key) + "\t" + Uri.EscapeDataString (Convert.ToString (p.Value, CultureInfo.InvariantCulture)));
			File.WriteAllLines (path, lines);
		}

		static void Set (string key, object value) {
			Prefs [key] = value;
			dirty = true;
		}

		public static bool HasKey (string key) {
			return Prefs.ContainsKey (key);
		}

		public static int GetInt (string key) {
			return Prefs.TryGetValue (key, out object value) && value is int i ? i : 0;
		}

		public static void SetInt (string key, int value) {
			Set (key, value);
		}

		public static string GetString (string key) {
			return Prefs.TryGetValue (key, out object value) && value is string s ? s : "";
		}

		public static void SetString (string key, string value) {
			Set (key, value);
		}

		public static void DeleteAll () {
			Prefs.Clear ();
			dirty = true;
		}
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		public static int width = 720, height = 1280;
		public static int sleepTimeout;
	}

	public static class QualitySettings {
		public static int GetQualityLevel () {
			return 0;
		}
	}

	public static class Input {
		/// <summary>Set by the host before it sends a mouse message.</summary>
		public static Vector3 mousePosition;
	}

	/// <summary>Maps the screen to the world plainly: a screen point is the world point of the same x and y.</summary>
	public class Camera {
		public static Camera main { get; } = new Camera ();

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return position;
		}
	}

	public class PropertyAttribute : Attribute {
	}

	public class ExecuteInEditMode : Attribute {
	}

	public class Sprite : Object {
		public Texture2D texture;

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) {
			return new Sprite { texture = texture };
		}
	}

	public enum TextureFormat {
		RGB24
	}

	public class Texture2D : Object {
		public int width { get; }
		public int height { get; }

		public Texture2D (int width, int height, TextureFormat format, bool mipChain) {
			this.width = width;
			this.height = height;
		}

		/// <summary>Nothing is drawn, so the texture stays blank.</summary>
		public void ReadPixels (Rect source, int destX, int destY) {
		}

		public void Apply () {
		}
	}

	/// <summary>No sound device: Play does nothing and nothing is ever playing.</summary>
	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play () {
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer {
	}

	public class MeshRenderer : Renderer {
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class ParticleSystem : Component {
		public Renderer renderer {
			get { return GetComponent<Renderer> (); }
		}
	}

	/// <summary>The current state is the one named by the last trigger.</summary>
	public class Animator : Behaviour {
		string state = "";

		public void SetTrigger (string name) {
			state = name;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) {
			return new AnimatorStateInfo (state);
		}
	}

	public struct AnimatorStateInfo {
		readonly string state;

		internal AnimatorStateInfo (string state) {
			this.state = state;
		}

		public bool IsName (string name) {
			return state == name;
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
	}
}
