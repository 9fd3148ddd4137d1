// Stand-ins for the mobile plug-ins' shared parts (SA_Singleton, the UnionAssets.FLE events),
// their device services (local notifications, analytics, the status bar, the preview button) and
// SimpleJSON, which Barn.cs names without using. No device or network is reached: each service
// keeps what it is given and prints it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnionAssets.FLE;

namespace UnionAssets.FLE {
	public class CEvent {
		public readonly string name;
		public readonly object data;

		public CEvent (string name, object data) {
			this.name = name;
			this.data = data;
		}
	}

	public class EventDispatcher : MonoBehaviour {
		readonly Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>> ();

		public void addEventListener (string eventName, Action<CEvent> handler) {
			Listeners (eventName).Add (handler);
		}

		public void addEventListener (string eventName, Action handler) {
			Listeners (eventName).Add (handler);
		}

		public void removeEventListener (string eventName, Action<CEvent> handler) {
			Listeners (eventName).Remove (handler);
		}

		public void removeEventListener (string eventName, Action handler) {
			Listeners (eventName).Remove (handler);
		}

		public void dispatch (string eventName, object data) {
			foreach (Delegate handler in Listeners (eventName).ToArray ()) {
				if (handler is Action<CEvent> withEvent) withEvent (new CEvent (eventName, data));
				else ((Action)handler) ();
			}
		}

		List<Delegate> Listeners (string eventName) {
			if (!listeners.TryGetValue (eventName, out List<Delegate> list)) listeners [eventName] = list = new List<Delegate> ();
			return list;
		}
	}
}

namespace SimpleJSON {
	public abstract class JSONNode {
	}
}

/// <summary>Made on first use, on an object of its own that scene loads keep.</summary>
public abstract class SA_Singleton<T> : EventDispatcher where T : MonoBehaviour, new() {
	static T _instance;

	public static T instance {
		get {
			if (_instance == null) {
				GameObject go = new GameObject (typeof (T).Name);
				DontDestroyOnLoad (go);
				_instance = go.AddComponent<T> ();
			}
			return _instance;
		}
	}
}

public static class SA_StatusBar {
	public static string text {
		set { Debug.Log ("Status: " + value); }
	}
}

public class DefaultPreviewButton : MonoBehaviour {
}

public class AndroidNotificationManager : SA_Singleton<AndroidNotificationManager> {
	/// <summary>The notifications waiting to be shown: id, title, text and delay in seconds.</summary>
	public readonly List<(int id, string title, string message, int seconds)> scheduled = new List<(int, string, string, int)> ();
	int lastId;

	public int ScheduleLocalNotification (string title, string message, int seconds) {
		scheduled.Add ((++lastId, title, message, seconds));
		Debug.Log ("Notification " + lastId + " scheduled in " + seconds + " s: " + title + ": " + message);
		return lastId;
	}

	public void CancelAllLocalNotifications () {
		if (scheduled.Count > 0) Debug.Log ("Notifications cancelled: " + scheduled.Count);
		scheduled.Clear ();
	}
}

public class AndroidGoogleAnalytics : SA_Singleton<AndroidGoogleAnalytics> {
	public void StartTracking () {
		Debug.Log ("Analytics: tracking started");
	}

	public void SendEvent (string category, string action, string label, long value) {
		Debug.Log ("Analytics: " + category + " / " + action + " / " + label + " / " + value);
	}
}
