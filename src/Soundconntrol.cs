/*
 * Restores two audio on/off toggles from PlayerPrefs at startup and flips them on button clicks,
 * saving each new state. Index 0 of both arrays is the background-music toggle under key BGSound,
 * and index 1 is the effects toggle under key Sound. For each index, the soundlist object and the
 * imageban object are always set to opposite states.
 */
using UnityEngine;

public class Soundconntrol : MonoBehaviour {
	public GameObject[] soundlist;
	public GameObject[] imageban;

	// Use this for initialization
	void Start () {
		// A missing key counts as on, so a first launch shows sound enabled; any stored value
		// other than 1 counts as off.
		if (PlayerPrefs.HasKey ("BGSound")) {
				if (PlayerPrefs.GetInt ("BGSound") == 1) {
					Debug.Log("bgsound=1");
						soundlist [0].SetActive (true);
						imageban [0].SetActive (false);
				} else {
					Debug.Log("bgsound=0");
						soundlist [0].SetActive (false);
						imageban [0].SetActive (true);
				}
		} else {
			soundlist [0].SetActive (true);
			imageban [0].SetActive (false);
		}
		
		if (PlayerPrefs.HasKey ("Sound")) {
				if (PlayerPrefs.GetInt ("Sound") == 1) {
					Debug.Log("Sound=1");
						soundlist [1].SetActive (true);
						imageban [1].SetActive (false);
				} else {
					Debug.Log("Sound=0");
						soundlist [1].SetActive (false);
						imageban [1].SetActive (true);
				}
		}else{
			soundlist [1].SetActive (true);
			imageban [1].SetActive (false);
		}
	}
	
	public void ClickBgBTN(){
		GameController.gamecl.callclick_sound ();
		if (soundlist [0].activeSelf) {
				soundlist [0].SetActive (false);
				imageban [0].SetActive (true);
			PlayerPrefs.SetInt("BGSound",0);
		} else {
				soundlist [0].SetActive (true);
				imageban [0].SetActive (false);
			PlayerPrefs.SetInt("BGSound",1);
		}
	}
	
	public void ClickSoundBTN(){
		if (soundlist [1].activeSelf) {
				soundlist [1].SetActive (false);
				imageban [1].SetActive (true);
			PlayerPrefs.SetInt("Sound",0);
		} else {
				soundlist [1].SetActive (true);
				imageban [1].SetActive (false);
			PlayerPrefs.SetInt("Sound",1);
			// The click sound plays only after effects are switched back on, so turning them off
			// makes no click.
			GameController.gamecl.callclick_sound ();
		}
	}

	
	
}
