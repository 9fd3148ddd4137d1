// Stand-in for Unity's scene loading (UnityEngine.SceneManagement). There are no scene files: the
// host registers a method under each scene's name that builds the scene's objects in code.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static AsyncOperation loading;
		static string loadingName;

		public static void AddScene (string name, Action build) {
			scenes [name] = build;
		}

		/// <summary>Removes the scene's objects (not those kept with DontDestroyOnLoad) and builds the named one.</summary>
		public static void LoadScene (string name) {
			Engine.Unload ();
			Engine.Build (scenes [name]);
		}

		/// <summary>Progress rises to 0.9 over frames and waits there while allowSceneActivation is false.</summary>
		public static AsyncOperation LoadSceneAsync (string name) {
			loading = new AsyncOperation ();
			loadingName = name;
			return loading;
		}

		internal static void Progress () {
			if (loading == null) return;
			if (loading.progress < 0.9f) {
				loading.progress = Math.Min (0.9f, loading.progress + 0.02f);
			} else if (loading.allowSceneActivation) {
				AsyncOperation done = loading;
				loading = null;
				LoadScene (loadingName);
				done.progress = 1;
				done.isDone = true;
			}
		}

		internal static void Forget () {
			loading = null;
		}
	}
}
