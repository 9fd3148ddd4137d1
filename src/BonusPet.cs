/*
 * Runs a tappable bonus pet that walks right at 3 units per second and removes itself after 5
 * seconds. A tap stops it, shows a hit effect and drops a reward, and Update resumes walking 0.3
 * seconds later through runAgain. Diamond pets drop on every third tap, Gold pets on each tap.
 */
using UnityEngine;
using Spine;
using Spine.Unity;
using UnityEngine.UI;

public class BonusPet : MonoBehaviour
{
	public GameObject itemdrop;
	public GameObject hiteff;
	private bool stop;
	private SkeletonAnimation spinechild;
	int tapcount;
	AudioSource hit;
	bool playhit;
	GameObject hiteffs;
	bool ischecked;
	/// <summary>
	/// The hit sound is on unless the "BGSound" key exists and holds something other than 1.
	/// </summary>
	void Awake(){
		if (PlayerPrefs.HasKey ("BGSound")) {
			if (PlayerPrefs.GetInt ("BGSound") == 1) {
				playhit = true;
			} else {
				playhit = false;
			}
		} else {
			playhit = true;
		}

	}
	void OnMouseDown(){
		if (playhit) {
			GameController.gamecl.callhit ();
		}
		stop = true;
		hiteffs = Instantiate (hiteff, transform.position, Quaternion.identity) as GameObject;
		tapcount++;
		spinechild.AnimationName = "Idle";
		// Diamond resets its count after each drop, so taps 3, 6, 9 drop. Gold is valued at 5 ×
		// 2^maxlevel; for maxlevel 4 that is 80.
		if (gameObject.name.Contains ("Diamond") && tapcount>=3) {
			tapcount = 0;
			Instantiate (itemdrop, transform.position, Quaternion.identity);
		}else if(gameObject.name.Contains ("Gold")){
			GameObject egg = Instantiate (itemdrop, transform.position, Quaternion.identity)as GameObject;
			egg.GetComponent<Egg> ().money = (long)Mathf.Pow (2, GameController.gamecl.maxlevel) * 5;
		}
	}
	void OnDestroy(){
		Destroy (hiteffs);
	}
	void OnMouseUp(){
		if (!stop) {
			// Run comes back only if runAgain already cleared stop, which means the press lasted
			// at least 0.3 seconds.
			if (spinechild.AnimationName != "Run") {
				spinechild.AnimationName = "Run";
			}
		}
		Destroy (hiteffs);
	}
	// Use this for initialization
	void Start ()
	{
		spinechild = gameObject.GetComponentInChildren<SkeletonAnimation> ();
		Destroy (this.gameObject, 5);
	}
	void runAgain(){
		stop = false;
		ischecked = false;
	}
	// Update is called once per frame
	void Update ()
	{
		// ischecked makes sure only one runAgain is scheduled for each stop.
		if (stop && !ischecked) {
			ischecked = true;
			Invoke ("runAgain", 0.3f);
		}
		if (!stop) {
			transform.position += Vector3.right * Time.deltaTime * 3;

		}
	}

}
