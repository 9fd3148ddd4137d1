// Stand-in for the Admob interstitial plug-in, placed in the GamePlay scene. congrate sets
// calladmob to ask for an interstitial; this shows it (prints it, nothing is drawn) and clears
// the flag. No ad network is reached.
using UnityEngine;

public class Admob : MonoBehaviour {
	public static bool calladmob;
	/// <summary>Interstitials shown so far.</summary>
	public int shown;

	void Update () {
		if (!calladmob) return;
		calladmob = false;
		shown++;
		Debug.Log ("Interstitial ad shown");
	}
}
