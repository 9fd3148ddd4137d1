// Stand-in for the Google Play plug-in: sign-in (GooglePlayConnection) and games services
// (GooglePlayManager). No server is reached: the local player signs in, achievements and scores
// are kept here, and the leaderboard is printed.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePlayConnectionResult {
	/// <summary>0 is success.</summary>
	public int code;

	public bool IsSuccess {
		get { return code == 0; }
	}
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection> {
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	/// <summary>Signs the local player in; the result arrives half a second later, as from the service.</summary>
	public void connect () {
		Debug.Log ("Google Play: signing in");
		Invoke ("SignedIn", 0.5f);
	}

	void SignedIn () {
		Debug.Log ("Google Play: signed in");
		if (ActionConnectionResultReceived != null) ActionConnectionResultReceived (new GooglePlayConnectionResult ());
	}
}

public class GP_GamesResult {
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager> {
	public static event Action<GP_GamesResult> ActionScoreSubmited;

	/// <summary>Every achievement report, in order.</summary>
	public readonly List<string> reports = new List<string> ();
	/// <summary>The best score of each leaderboard.</summary>
	public readonly Dictionary<string, long> scores = new Dictionary<string, long> ();

	public void reportAchievementById (string achievementId) {
		reports.Add (achievementId);
		Debug.Log ("Achievement unlocked: " + achievementId);
		dispatch ("achievement_updated", new GP_GamesResult ());
	}

	public void SubmitScoreById (string leaderboardId, long score) {
		if (!scores.TryGetValue (leaderboardId, out long best) || score > best) scores [leaderboardId] = score;
		if (ActionScoreSubmited != null) ActionScoreSubmited (new GP_GamesResult ());
	}

	public void ShowLeaderBoardById (string leaderboardId) {
		Debug.Log ("Leaderboard " + leaderboardId + ": " + (scores.TryGetValue (leaderboardId, out long best) ? best.ToString () : "no score"));
	}
}
