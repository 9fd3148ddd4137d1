// Stand-in for the Unity Ads service (UnityEngine.Advertisements). No ad network is reached: an
// ad is ready once the service is initialised, and showing one plays it (nothing is drawn) to the
// end.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult {
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		static bool initialized;

		public static bool allowPrecache;

		public static bool isSupported {
			get { return true; }
		}

		public static void Initialize (string appId, bool testMode) {
			initialized = true;
			Debug.Log ("Ads initialized for " + appId);
		}

		public static bool isReady (string zoneId) {
			return initialized;
		}

		public static void Show (string zoneId, ShowOptions options) {
			ShowResult result = initialized ? ShowResult.Finished : ShowResult.Failed;
			Debug.Log ("Ad shown: " + result);
			if (options != null && options.resultCallback != null) options.resultCallback (result);
		}
	}
}
