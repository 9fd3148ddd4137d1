/*
 * Deactivates its GameObject 1.2 seconds after each time this component is enabled.
 */
using UnityEngine;

public class flyeff: MonoBehaviour {
		void OnEnable () {
				Invoke ("disable", 1.2f);
		}
		void disable(){
				gameObject.SetActive (false);
		}
}
