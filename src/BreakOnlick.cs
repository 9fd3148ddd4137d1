/*
 * Drops a box 2 units below where it spawned, and breaks it on a click by asking Drag to run a
 * fusion at level 0 at the box's position.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BreakOnlick : MonoBehaviour {
	private Vector3 fallpos;
	public static bool isbreakbox;
	void Awake(){
		fallpos = new Vector3 (transform.position.x,transform.position.y-2f,transform.position.z);
	}
	void OnMouseDown(){
			// The tutorial flag is set before the UI check, so it is set even when the click lands
			// on UI.
			if (GameController.isTutorialmode) {
				isbreakbox = true;
			}
		if (EventSystem.current.IsPointerOverGameObject())
								return;
		Drag.petlv = 0;

		Drag.CallFusion = true;
		Drag.FusionposVector3 = gameObject.transform.position;
		GameController.gamecl.listcote1.Remove (gameObject);
		Destroy (gameObject);

	}

	// Update is called once per frame
	void Update () {
		// Exact comparison ends the fall once MoveTowards lands on fallpos.
		if (transform.position.y != fallpos.y) {
			transform.position = Vector3.MoveTowards (transform.position, fallpos, Time.deltaTime * 5);
		}
	}
}
