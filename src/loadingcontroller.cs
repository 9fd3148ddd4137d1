/*
 * Loads the GamePlay scene in the background while showing its progress, and holds activation
 * until a Google Play sign-in attempt reaches its seven-second timeout. Start begins the load and
 * sets loadingdone when progress reaches 90 percent. Update then calls logingamecenter once,
 * copies progress into the fill image, and lets the scene activate after timeout fires.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class loadingcontroller : MonoBehaviour {
	private AsyncOperation async;
	public Text status;
	public Image process;
	private float progressdata;
	private bool loadingdone;

	private bool checkingdone;
	private bool istimeout;
	private bool ischecklogin;

	void ActionConnectionResultReceived (GooglePlayConnectionResult result) {
		if(result.IsSuccess) {
			status.text = "Connected!";

			checkingdone = true;

		} else {
			status.text = "Cnnection failed with code: " + result.code;
			checkingdone = true;
		}
	}

	void OnDestroy() {
		GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
	}

	void timeout() {
		istimeout = true;
	}
	void logingamecenter(){
			
			ischecklogin = true;
			Invoke ("timeout", 7f);
			SA_Singleton<GooglePlayConnection>.instance.connect();
			GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;

	}

	IEnumerator Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		process.fillAmount = 0;
		Debug.Log ("QualitySettings" + QualitySettings.GetQualityLevel ());
		async = Application.LoadLevelAsync ("GamePlay");
		async.allowSceneActivation = false; 
		
		while (!async.isDone) {
				// With allowSceneActivation false, progress stops at 0.9, so 90 marks a finished
				// load and ends the loop.
				progressdata = Mathf.RoundToInt (async.progress * 100);
			Debug.Log(async.progress * 100 + "%");
				if (progressdata >= 90) {
						
						loadingdone = true;
					break;
				}


				yield return new WaitForSeconds (0); 
		}

		yield return async;
	}
	void Update(){
		//waiting load present first
		if (loadingdone && !ischecklogin) {
			logingamecenter ();
		}

		if (process.fillAmount <= 1) {
			process.fillAmount = async.progress;
		}

		// Activation waits only on the timeout; a connection result just updates the status text.
		if (loadingdone && istimeout == true) {
			async.allowSceneActivation = true; 
		} 
	}
}
