/*
 * Runs one wolf that hunts the objects in GameController.gamecl.listcote1. It walks to the nearest
 * one, destroys it on arrival, and pauses half a second after each attack. Player taps damage the
 * wolf; once they bring health to zero, its parent object is destroyed and a coin or gem drop is
 * spawned. The sprite child is shown, and taps count, only while gamecl.cote1 is active. The wolf
 * reads shared state from the gamecl singleton and also removes caught targets from that
 * singleton's list.
 */
using UnityEngine;

public class Wolf : MonoBehaviour {
		/// <summary>
		/// Skeleton animation found on the first child; Start must fill it before Update uses it.
		/// </summary>
		SkeletonAnimation animation;
		public GameObject coin;
		public GameObject gem;
		public GameObject efftap;
		public GameObject effattack;
		AudioSource soundtap;
		AudioSource soundattack;

		/// <summary>
		/// Taps left before death; each OnMouseDown takes away one, so twenty taps kill the wolf.
		/// </summary>
		int health = 20;  
		float speed = 1.5f;  
		/// <summary>
		/// Seconds of pause left; while it is above zero, Update stops right after the death check.
		/// </summary>
		float delay = 0.5f;  
		Vector3 mousepoint;
		GameObject target;  

		// Use this for initialization
		void Start () {
				animation = transform.GetChild (0).GetComponent<SkeletonAnimation> ();
				soundtap = GameController.gamecl.tapwolf;
				soundattack = GameController.gamecl.wolfattack;
		}
	
		// Update is called once per frame
		void Update () { 
				if (GameController.gamecl.cote1.activeSelf) {
						transform.GetChild (0).gameObject.SetActive (true);
				} else { 
						transform.GetChild (0).gameObject.SetActive (false);
				}

				delay -= Time.deltaTime;
				if (health <= 0) {
						// Destroy is deferred to the end of the frame, so the drop below still
						// spawns and the rest of this Update still runs.
						Destroy (transform.parent.gameObject);
						// Random.Range on ints excludes 10, so 9 kills in 10 drop a coin worth ten
						// times cps, and the rest drop a gem.
						if (Random.Range (0, 10) > 0) { 
								GameObject coinEff = Instantiate (coin, transform.position + Vector3.left / 2,Quaternion.identity) as GameObject;
								coinEff.GetComponent<Egg> ().money = (long)(GameController.gamecl.cps * 10);
						} else {  
								GameObject coinEff = Instantiate (gem, transform.position + Vector3.right / 2,Quaternion.identity) as GameObject;
								// The gem amount grows with the digits of cps: cps 999 gives
								// log10(1000) = 3, so 4 gems.
								coinEff.GetComponent<Egg> ().money = (long)Mathf.Log10 (GameController.gamecl.cps + 1) + 1;
						}
				}
				if (delay > 0) 
						return;
	
				if (GameController.gamecl.listcote1.Count <= 0) {
						//nếu k tìm thấy mục tiêu thì đứng nguyên tại chỗ
						if (animation.AnimationName != "Idle") {
								animation.AnimationName = "Idle";
						} 
						return;
				}

				if (animation.AnimationName != "Walk") {
						animation.AnimationName = "Walk"; 
				}
				// Target nothing
				if (Time.frameCount % 10 == 0 || target == null) { 
						// find nearest target
						target = GameController.gamecl.listcote1 [0].gameObject;
						// The wolf rescans every tenth frame, or when target reads as null (Unity
						// reports destroyed objects as null). The strict > keeps the earlier entry
						// when two distances tie.
						foreach (GameObject enemyGameObject in GameController.gamecl.listcote1) {
								if (Vector3.Distance (transform.position, target.transform.position) >  
										Vector3.Distance (transform.position, enemyGameObject.transform.position)) {
										target = enemyGameObject;
								}
						}
				} 
					  
				// if target > > Move towards target
				if (target.transform.position.x > transform.position.x) {
						// The goal is one unit beside the target on the approach side and half a
						// unit below it; the x scale flips so the wolf faces the target.
						transform.position = Vector3.MoveTowards (transform.position, target.transform.position + Vector3.left + Vector3.down/2, Time.deltaTime * speed);
						transform.localScale = new Vector3 (1, 1, 1);
				} else {
						transform.position = Vector3.MoveTowards (transform.position, target.transform.position + Vector3.right + Vector3.down/2, Time.deltaTime * speed);
						transform.localScale = new Vector3 (-1, 1, 1);
				}

				// if target reached > > destroy target

				if (transform.position == target.transform.position + Vector3.left + Vector3.down / 2 || transform.position == target.transform.position + Vector3.right + Vector3.down / 2) { 
						// Exact equality holds on arrival because MoveTowards returns the goal
						// itself once the goal is within one step.
						if (GameController.gamecl.cote1.activeSelf) {
								GameObject eff = Instantiate (effattack, target.transform.position, Quaternion.identity) as GameObject;
								Destroy (eff, 0.5f);
						}
						// The target is removed from the shared list before being destroyed, so
						// the next nearest-target scan skips it.
						GameController.gamecl.listcote1.Remove (target);
						Destroy (target);
						delay = 0.5f;
						// Attack plays once on track 1, separate from the looping animation set
						// through AnimationName.
						animation.state.SetAnimation (1, "Attack", false);  
						soundattack.Play ();
				}  
		}

		void OnMouseDown () {
				if (GameController.gamecl.cote1.activeSelf) {
						animation.state.SetAnimation (1, "Hit", false);
						soundtap.Play ();
						// Each tap also resets the pause, so steady tapping keeps the wolf still.
						health--;
						delay = 0.5f;
						// A tap effect appears above the wolf with random horizontal jitter and is
						// removed after 0.5 s.
						GameObject leff = Instantiate (efftap, transform.position+Vector3.up + Vector3.left * Random.Range(-0.5f,0.5f)  + Vector3.up *  Random.Range(-0.5f,-0.5f), Quaternion.identity) as GameObject;
						Destroy (leff, 0.5f);	 
				}
		}   
}
