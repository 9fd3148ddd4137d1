/*
 * Moves a tutorial hand pointer by polling static flags that other scripts raise. For each raised
 * flag it fires one Animator trigger and clears the flag, so each trigger fires once. It publishes
 * candrag and canbuy as statics for other scripts, and destroys itself once
 * GameController.isTutorialmode turns false.
 */
using UnityEngine;

public class tutorialcontroller : MonoBehaviour {
	SpriteRenderer handtexture;
	Animator handAni;
	/// <summary>
	/// Statics outlive this object, so Start resets candrag from the tutorial key.
	/// </summary>
	public static bool candrag = false;
	public static bool canbuy = false;
	public static bool gotoclosebtn = false;
	// Use this for initialization
	void Awake () {
		handtexture = GetComponent<SpriteRenderer> ();
		handAni = GetComponent<Animator> ();
	}
	void Start(){
		if (PlayerPrefs.HasKey ("tutorial")) { 
				candrag = true; 
		} else {
			candrag = false;
		}
	}

	// Update is called once per frame
	void Update () {
		if (UIcontroller.pressgostore_btn) {
			UIcontroller.pressgostore_btn = false;
			handAni.SetTrigger ("gotoupdatebtn");
		}
		// gotoclosebtn makes the close-button trigger fire only once after item2 is stored.
		if (PlayerPrefs.HasKey ("item2")&&!gotoclosebtn) {
			gotoclosebtn = true;
			handAni.SetTrigger ("gotoclosebtn");
		}
		if (handtexture.enabled) {
			if (Drag.hidehand) { 
				handtexture.enabled = false;
				Drag.hidehand = false;
			}
		}
		if (BreakOnlick.isbreakbox) {
			BreakOnlick.isbreakbox = false;
			handAni.SetTrigger ("touchdown");
			// The touchdown trigger fires first, and the buysheep trigger follows half a second
			// later.
			Invoke("buysheep",0.5f);
		}
		if (UIcontroller.buysheeptutor) {
			UIcontroller.buysheeptutor = false;
			handAni.SetTrigger ("goback");
			if (!candrag) {
				candrag = true;
			}
		}
		
		// canbuy becomes true once layer 0 reaches the buysheep state, and nothing here sets it
		// back.
		if (handAni.GetCurrentAnimatorStateInfo (0).IsName ("buysheep")&&!canbuy) {
			canbuy = true;
		}

		if (!GameController.isTutorialmode) {
			// Destroy takes effect after this frame, so the checks below still run.
			Destroy (gameObject);
		}
		if (UIcontroller.gotoshoptutor) {
			handtexture.enabled = true;
				UIcontroller.gotoshoptutor = false;
				handAni.SetTrigger ("gotoshopbtn");
		}
	}
	void buysheep () {
		handAni.SetTrigger ("buysheep");
	}
}
