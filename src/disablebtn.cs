/*
 * Awake locks the scroll view in slot 2 when the item2 key is absent, and Update unlocks it
 * whenever tutorial mode is off. Buttons 0 and 1 become non-interactable once isnoadsdata or
 * isdoublecoin is stored.
 */
using UnityEngine;
using UnityEngine.UI;
public class disablebtn : MonoBehaviour {
	public GameObject[] btnlist;
	// Use this for initialization
	void Start () {
	
	}
	void Awake(){
		if (!PlayerPrefs.HasKey ("item2")) {
			btnlist [2].GetComponent<ScrollRect>().enabled = false;
		}
	}
	// Update is called once per frame
	void Update () {
		// Keys are polled every frame, and nothing here turns those buttons back on.
		if (PlayerPrefs.HasKey ("isnoadsdata")) {
				btnlist [0].GetComponent<Button> ().interactable = false;
		}
		if (PlayerPrefs.HasKey ("isdoublecoin")) {
			btnlist [1].GetComponent<Button> ().interactable = false;

		}
		if (!GameController.isTutorialmode) {
			if (!btnlist [2].GetComponent<ScrollRect> ().enabled) {
				btnlist [2].GetComponent<ScrollRect> ().enabled = true;
			}
		}

	}
}
