// Stand-in for Unity's UI (UnityEngine.UI), its events (UnityEngine.Events) and its event system
// (UnityEngine.EventSystems): the state that scripts read and set. Nothing is drawn; the host
// presses a button by name.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events {
	public delegate void UnityAction ();

	public class UnityEvent {
		readonly List<UnityAction> calls = new List<UnityAction> ();

		public void AddListener (UnityAction call) {
			calls.Add (call);
		}

		public void Invoke () {
			foreach (UnityAction call in calls.ToArray ()) call ();
		}
	}
}

namespace UnityEngine.UI {
	using UnityEngine.Events;

	public class Text : Behaviour {
		public string text = "";
		public Color color;
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class ScrollRect : Behaviour {
	}

	public class Button : Behaviour {
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent ();

		/// <summary>A press does nothing while the button is off or its object is not active.</summary>
		public bool Press () {
			if (!interactable || !enabled || !gameObject.activeInHierarchy) return false;
			try {
				onClick.Invoke ();
			} catch (Exception e) {
				Engine.Error (e);
			}
			return true;
		}
	}
}

namespace UnityEngine.EventSystems {
	/// <summary>No UI lies under a touch on the field.</summary>
	public class EventSystem {
		public static EventSystem current { get; } = new EventSystem ();

		public bool IsPointerOverGameObject () {
			return false;
		}
	}
}
