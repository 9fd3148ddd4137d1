// Stand-in for the Facebook plug-in (SPFacebook and its results). No server is reached: the
// local user signs in, and the friend picker answers with that user's friends.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FBResult {
	public string Error;
	public string Text;
}

public class FBAppRequestResult {
	public bool IsSucceeded;
	public string ReuqestId;
	public readonly List<string> Recipients = new List<string> ();
	public FBResult Result;
}

public class FacebookUserInfo {
	public string name, username, location, email;
	readonly Dictionary<string, Texture2D> images = new Dictionary<string, Texture2D> ();

	/// <summary>The picture is blank: there is no art.</summary>
	public void LoadProfileImage (Enum size) {
		images [size.ToString ()] = new Texture2D (50, 50, TextureFormat.RGB24, false);
	}

	public Texture2D GetProfileImage (Enum size) {
		return images.TryGetValue (size.ToString (), out Texture2D image) ? image : null;
	}
}

public class SPFacebook : SA_Singleton<SPFacebook> {
	public event Action OnInitCompleteAction;
	public event Action<bool> OnFocusChangedAction;
	public event Action<FBResult> OnAuthCompleteAction;
	public event Action<FBResult> OnUserDataRequestCompleteAction;
	public event Action<FBAppRequestResult> OnAppRequestCompleteAction;

	/// <summary>The user of this machine, whom Login signs in, and that user's friends.</summary>
	public readonly FacebookUserInfo localUser = new FacebookUserInfo {
		name = Environment.UserName,
		username = Environment.UserName.ToLowerInvariant (),
		location = TimeZoneInfo.Local.Id,
		email = Environment.UserName.ToLowerInvariant () + "@" + Environment.MachineName.ToLowerInvariant ()
	};
	public readonly List<string> friends = new List<string> { "friend-1", "friend-2" };

	public bool IsLoggedIn { get; private set; }
	public FacebookUserInfo userInfo { get; private set; }
	int requests;

	public void Init () {
		StartCoroutine (NextFrame (() => {
			if (OnInitCompleteAction != null) OnInitCompleteAction ();
		}));
	}

	public void Login (string scopes) {
		IsLoggedIn = true;
		if (OnAuthCompleteAction != null) OnAuthCompleteAction (new FBResult { Text = "Logged in: " + localUser.name });
	}

	public void Logout () {
		IsLoggedIn = false;
		userInfo = null;
	}

	public void LoadUserData () {
		if (IsLoggedIn) userInfo = localUser;
		FBResult result = IsLoggedIn ? new FBResult { Text = localUser.name } : new FBResult { Error = "Not logged in" };
		if (OnUserDataRequestCompleteAction != null) OnUserDataRequestCompleteAction (result);
	}

	public void SendInvite (string title, string message, string to, string data) {
		AppRequest (message, null);
	}

	/// <summary>The friend picker sends to every friend and answers a frame later; with no friends, or logged out, the request fails.</summary>
	public void AppRequest (string message, string[] to) {
		StartCoroutine (NextFrame (() => {
			FBAppRequestResult result = new FBAppRequestResult ();
			result.IsSucceeded = IsLoggedIn && friends.Count > 0;
			if (result.IsSucceeded) {
				result.ReuqestId = (++requests).ToString ();
				result.Recipients.AddRange (friends);
				result.Result = new FBResult { Text = "Request " + requests + " sent to " + string.Join (", ", friends) + ": " + message };
			} else {
				result.Result = new FBResult { Error = "No request sent" };
			}
			if (OnAppRequestCompleteAction != null) OnAppRequestCompleteAction (result);
		}));
	}

	IEnumerator NextFrame (Action action) {
		yield return null;
		action ();
	}

	void OnApplicationFocus (bool focus) {
		if (OnFocusChangedAction != null) OnFocusChangedAction (focus);
	}
}
