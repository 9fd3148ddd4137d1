/*
 * Lets the player drag a pet and merge it with another pet of the same level. A press stores the
 * offset from the pointer and attaches a press effect. Dragging turns the collider into a trigger
 * and moves the pet. Release re-enables the collider and opens a 0.5 second fusion window. A
 * same-level overlap in that window removes both pets and publishes the fusion level and position
 * through statics for other code to consume.
 */
using UnityEngine;


using UnityEngine.SceneManagement;

public class Drag : MonoBehaviour
{


	//phan ghep

	public int lv;
	/// <summary>
	/// Level of the pair just merged, or 0 when a box breaks.
	/// </summary>
	public static int petlv = 0;
	private Vector3 screenPoint;
	private Vector3 offset;
	public static Vector3 FusionposVector3;
	public static bool CallFusion;
	bool canFusion;
	CircleCollider2D petcollider;
	public GameObject pressEff;
	bool blockdrag;
	/// <summary>
	/// Reset to 1 on each press. The first merge raises it to 2, which blocks any further merge
	/// until the next press, since both pets of the pair receive the trigger.
	/// </summary>
	public static int collisioncount;
	GameObject eff;
	float timereturn;
	public static bool findAnotherway;
	public static bool endtutorialfusion;
	public static bool hidehand;
	void Start ()
	{
		petcollider = GetComponent<CircleCollider2D> ();
		if (GameController.isTutorialmode) {
			// In the tutorial, the pet placed at exactly x = -2 can't be dragged.
			if (transform.position.x == -2) {
				blockdrag = true;
					}
		}
	}
	void OnDisable(){
		// Restores the collider and removes the press effect if the pet is disabled in the middle
		// of a drag.
		if (GameController.gamecl.time > 1 && petcollider!=null) {
			petcollider.enabled = true;
			Destroy (eff);
		}
	}
	void OnMouseDown ()
	{
		if (GameController.isTutorialmode) {
						if (!tutorialcontroller.candrag || blockdrag)
								return;
				}
		collisioncount = 1;
		// The offset keeps the grab point under the pointer, so the pet doesn't snap to centre.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		eff = Instantiate (pressEff, transform.position, Quaternion.identity) as GameObject;
		eff.transform.parent = this.transform;

	}

	void OnMouseDrag ()
	{
		if (GameController.isTutorialmode) {
			if (!tutorialcontroller.candrag || blockdrag)
				return;
		}
		petcollider.enabled = false;
		if (!petcollider.isTrigger)
			petcollider.isTrigger = true;
		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 creatureposition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		transform.position = creatureposition;
		eff.transform.position = creatureposition;
	}
	void OnMouseUp ()
	{
		if (GameController.isTutorialmode) {
			if (!tutorialcontroller.candrag || blockdrag)
				return;
		}
		petcollider.enabled = true;
		canFusion = true;
		// The fusion window is open only between release and returnDrag.
		Invoke ("returnDrag", 0.5f);
		Destroy (eff);
	}
	void returnDrag ()
	{
		canFusion = false;

	}
	void OnTriggerStay2D (Collider2D coll)
	{

		// Level 40 pets never merge, and the other collider has to be a pet.
		if (lv == 40 || coll.GetComponent<WalkRandom> ()==null) {
			return;
		}
		if (Drag.collisioncount >= 2)
			return;
		if (coll.GetComponent<WalkRandom> ().lv == this.GetComponent<WalkRandom> ().lv && canFusion) {
			collisioncount++;
			Drag.FusionposVector3 = coll.gameObject.transform.position;
			petlv = lv;
			Debug.Log ("Lv up" + lv);
			// Each list holds five levels. For example, lv 12 falls into lv <= 15 and is removed
			// from listcote3.
			if (lv <= 5) {
				GameController.gamecl.listcote1.Remove (gameObject);
				GameController.gamecl.listcote1.Remove (coll.gameObject);
			} else if (lv <= 10) {
				GameController.gamecl.listcote2.Remove (gameObject);
				GameController.gamecl.listcote2.Remove (coll.gameObject);
			} else if (lv <= 15) {
				GameController.gamecl.listcote3.Remove (gameObject);
				GameController.gamecl.listcote3.Remove (coll.gameObject);
			} else if (lv <= 20) {
				GameController.gamecl.listcote4.Remove (gameObject);
				GameController.gamecl.listcote4.Remove (coll.gameObject);
			} else if (lv <= 25) {
				GameController.gamecl.listcote5.Remove (gameObject);
				GameController.gamecl.listcote5.Remove (coll.gameObject);
			} else {
				GameController.gamecl.listcote6.Remove (gameObject);
				GameController.gamecl.listcote6.Remove (coll.gameObject);
			}
			Destroy (gameObject);
			Destroy (coll.gameObject);
			if (GameController.isTutorialmode) {
				Drag.endtutorialfusion = true;
				Drag.hidehand = true;
			}
			Drag.CallFusion = true;
		} else {
			// The overlap happened outside the fusion window or with a different level.
			Drag.findAnotherway = true;
		}
	}
}
