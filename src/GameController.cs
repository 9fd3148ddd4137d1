/*
 * Runs the pet-merging economy. Pets spawn into one of six pens by level, and a once-a-second loop
 * adds up each pet's coin rate into cps and credits coins. Drag reports merges through static
 * flags that Update polls each frame. CreatePetNum then picks a spawn position and effect and
 * starts createpet, which puts the new pet into the list for its level band. On the first loop
 * pass, Tony and Mark pay out for time away, using times stored in PlayerPrefs and the current
 * cps. Parse formats large numbers and gives a level's base coin value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
	/// <summary>
	/// Set in Awake so other scripts can reach the controller; each Awake overwrites it, so the
	/// last one to run is kept.
	/// </summary>
	public static GameController gamecl = null;
	public List<int> purchase;
	public GameObject tony;
	public GameObject mark;
	public GameObject[] Eff;
	public GameObject cote1;
	public GameObject cote2;
	public GameObject cote3;
	public GameObject cote4;
	public GameObject cote5;
	public GameObject cote6;

	/// <summary>
	/// Live pets per pen: listcote1 holds levels 0 to 5, each later list holds the next band of
	/// five levels, and listcote6 holds every level above 25.
	/// </summary>
	public List<GameObject> listcote1;
	public List<GameObject> listcote2;
	public List<GameObject> listcote3;
	public List<GameObject> listcote4;
	public List<GameObject> listcote5;
	public List<GameObject> listcote6;
	/// <summary>
	/// Indexed by barncote1 to get the pen 1 capacity that CreatePet checks before an automatic
	/// spawn.
	/// </summary>
	public int[] numbarn;
	public int[] gembarn;
	[System.NonSerialized]
	public int barncote1;
	[System.NonSerialized]
	public int barncote2;
	[System.NonSerialized]
	public int barncote3;
	[System.NonSerialized]
	public int barncote4;
	[System.NonSerialized]
	public int barncote5;
	[System.NonSerialized]
	public int barncote6;
	[System.NonSerialized]
	public int barncote;

	public AudioSource Fusion_Sound;
	public AudioSource Sheep_Sound;
	public AudioSource BreakBox_Sound;
	public AudioSource congcula_sound;
	public AudioSource hit_sound;
	public AudioSource click_sound;
	public AudioSource changeground_sound;
	public AudioSource tapwolf;
	public AudioSource wolfattack;
	public AudioSource wolfwarning;

	/// <summary>
	/// Per-pen coin-per-second sums, reset to zero and rebuilt on each Update1s pass; PetSound
	/// reads cps1.
	/// </summary>
	private float cps1;
	private float cps2;
	private float cps3;
	private float cps4;
	private float cps5;
	private float cps6;

	/// <summary>
	/// Sum of the six per-pen rates, also used by Tony and Mark for offline payouts.
	/// </summary>
	public float cps;
	public long coin;
	public int gem;
	public int maxlevel;
	public GameObject congrate;
	public static int[] petcoteCountNum;

	public GameObject[] Petlist;
	Vector2 createPos;
	public static int currentPet;

	public GameObject[] BonusPet;
	private int currenttoplv;
	public static bool resetUI;
	public float time;
	public float countdown;
	public static bool isTutorialmode;

	public void callhit(){
		this.hit_sound.Play ();
	}

	public void callclick_sound(){
		this.click_sound.Play ();
	}

	public void callchangeground_sound(){
		this.changeground_sound.Play ();
	}

	/// <summary>
	/// Called every 10 seconds. Only the first active pen, in order 1 to 6, is checked. The sheep
	/// sound starts only if it is not already playing and that pen has pets; pen 1 tests its coin
	/// rate instead of its list count.
	/// </summary>
	void PetSound ()
	{
		if (cote1.activeSelf) {
			if (!Sheep_Sound.isPlaying && cps1 > 0) {
				Sheep_Sound.Play ();
			}	
		} else if (cote2.activeSelf) {
			if (!Sheep_Sound.isPlaying && listcote2.Count > 0) {
				Sheep_Sound.Play ();
			}
		} else if (cote3.activeSelf) {
			if (!Sheep_Sound.isPlaying && listcote3.Count > 0) {
				Sheep_Sound.Play ();
			}
		} else if (cote4.activeSelf) {
			if (!Sheep_Sound.isPlaying && listcote4.Count > 0) {
				Sheep_Sound.Play ();
			}
		} else if (cote5.activeSelf) {
			if (!Sheep_Sound.isPlaying && listcote5.Count > 0) {
				Sheep_Sound.Play ();
			}
		} else if (cote6.activeSelf) {
			if (!Sheep_Sound.isPlaying && listcote6.Count > 0) {
				Sheep_Sound.Play ();
			}
		}
	}

	/// <summary>
	/// A missing "tutorial" key in PlayerPrefs means tutorial mode.
	/// </summary>
	void Awake ()
	{
		if (!PlayerPrefs.HasKey ("tutorial")) {
			isTutorialmode = true;
		} else {
			isTutorialmode = false;
		}
		gamecl = this;
		this.purchase = new List<int>();
	}
	/// <summary>
	/// Every 180 seconds, starting 180 s after Start, spawns a random BonusPet at a random point
	/// with a warning sound. In tutorial mode the spawn is skipped, but the timer keeps running.
	/// </summary>
	IEnumerator bonuscoinpet ()
	{
		yield return new WaitForSeconds (180);
		while (true) {
			if (!isTutorialmode) {
				wolfwarning.Play ();
				Instantiate (this.BonusPet [UnityEngine.Random.Range (0, this.BonusPet.Length)], new Vector2 (UnityEngine.Random.Range (-2.5f, 2.5f), UnityEngine.Random.Range (-0.5f, 3.5f)), Quaternion.identity);
			}
			yield return new WaitForSeconds (180);
		}

	}

	bool locktutorialpos = false;
	void Start ()
	{
		// The first automatic spawn comes after 5 s, the sound check runs at once and then every
		// 10 s, and the per-second economy loop starts here.
		StartCoroutine (bonuscoinpet ());
		Invoke ("CreatePet", 5);
		InvokeRepeating ("PetSound", 0, 10);

		StartCoroutine (Update1s ());
		SA_Singleton<AndroidGoogleAnalytics>.instance.StartTracking();
	}

	int tick;
	/// <summary>
	/// Resetting tick on resume makes the next Update1s pass count 1 again, so Tony and Mark run
	/// their payout again.
	/// </summary>
	void OnApplicationPause (bool ispause){
		if(!ispause){
			tick=0;
		}
	}

	void Update ()
	{
		// Time since load; effects and next-room bursts are skipped while it is 2 seconds or less.
		time += Time.deltaTime;
		if (countdown > 0) {
			countdown -= Time.deltaTime;
		}
		if (resetUI) {
			resetUI = false;
		}
		if (Egg.refresh) {
			Egg.refresh = false;
		}

		// Drag signals a merge with CallFusion, the merge position and the merged level. The new
		// pet is one level higher at the merge point, and the flag is cleared so each merge is
		// handled once.
		if (Drag.CallFusion) {
			createPos = Drag.FusionposVector3;
			CreatePetNum (Drag.petlv + 1);
			Drag.CallFusion = false;
			if (currenttoplv < Drag.petlv) {
				currenttoplv = Drag.petlv;
			}
				
		} 
	}


	void CreatePet ()
	{
		// Rescheduled before the early return so automatic spawning never stops. The delay is 8
		// seconds minus the stored "item2" value; for example, item2 = 3 gives 5 s.
		if (PlayerPrefs.HasKey ("item2")) {
			Invoke ("CreatePet", 8 - PlayerPrefs.GetInt ("item2"));
		} else {
			Invoke ("CreatePet", 8);
		}
		// No spawn when pen 1 is at its capacity or during the tutorial.
		if (listcote1.Count >= numbarn [barncote1] || isTutorialmode) {
			return;
		}
		createPos = new Vector2 (UnityEngine.Random.Range (-2.5f, 2.5f), UnityEngine.Random.Range (-0.5f, 4.5f));
		GameObject basicpet = Instantiate (Petlist [0], createPos, Quaternion.identity) as GameObject;
		basicpet.transform.parent = cote1.transform;
		listcote1.Add (basicpet);
		if (currenttoplv < Drag.petlv) {
			currenttoplv = Drag.petlv;
		}
	}

	/// <summary>
	/// Raises maxlevel and shows the congratulation panel and effect only when lv beats the
	/// previous best.
	/// </summary>
	IEnumerator createpet (int lv)
	{
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("UnlockPet",lv+"","UnlockPet",lv);
		if (lv > maxlevel) {
			maxlevel = lv;
			UIcontroller.isclose_congrabtn = false;
			SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("NewPet",lv+"","NewPet",lv);
			this.congrate.SetActive (true);
			this.congrate.GetComponent<congrate> ().active ();
			this.congcula_sound.Play ();
			UIcontroller.isgetpicture = true;
			GameObject eff = Instantiate (Eff [3]) as GameObject;
			Destroy (eff, 3);
		}
		// Only level 0 uses Petlist[0]. Every higher level uses Petlist[1] and gets its level
		// through WalkRandom and Drag.
		int petindex = 1;
		if (lv == 0) {
			petindex = 0;
		}
		// Level 1 never plays the fusion sound and falls through to the box-break sound, as does
		// any level while the fusion sound is already playing.
		if (!Fusion_Sound.isPlaying && lv!=1) {
			Fusion_Sound.Play ();
		} else if(!this.BreakBox_Sound.isPlaying) {
			BreakBox_Sound.Play ();
		}
		// Levels 6, 11, 16, 21 and 26 open the next pen's band, so reaching one while the pen
		// below is shown plays the next-room effect.
		if (cote1.activeSelf && lv == 6 && time > 2) {
			SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("UnlockPet","UnlockPet","UnlockPet",lv);
			Debug.Log ("Add next room");
			GameObject effnextroom = Instantiate (Eff [2], createPos, Quaternion.identity) as GameObject;
			Destroy (effnextroom, 2);
		}
		if (cote2.activeSelf && lv == 11 && time > 2) {
			Debug.Log ("Add next room");
			GameObject effnextroom = Instantiate (Eff [2], createPos, Quaternion.identity) as GameObject;
			Destroy (effnextroom, 2);
		}
		if (cote3.activeSelf && lv == 16 && time > 2) {
			Debug.Log ("Add next room");
			GameObject effnextroom = Instantiate (Eff [2], createPos, Quaternion.identity) as GameObject;
			Destroy (effnextroom, 2);
		}
		if (cote4.activeSelf && lv == 21 && time > 2) {
			Debug.Log ("Add next room");
			GameObject effnextroom = Instantiate (Eff [2], createPos, Quaternion.identity) as GameObject;
			Destroy (effnextroom, 2);
		}
		if (cote5.activeSelf && lv == 26 && time > 2) {
			Debug.Log ("Add next room");
			GameObject effnextroom = Instantiate (Eff [2], createPos, Quaternion.identity) as GameObject;
			Destroy (effnextroom, 2);
		}
		GameObject pet;
		// The level band picks the parent pen and list; for example, lv 13 fails the 5 and 10
		// tests and goes to cote3 and listcote3. Level 0 leaves Drag.lv unset.
		if (lv <= 5) {
			pet = Instantiate (Petlist [petindex], createPos, Quaternion.identity) as GameObject;
			pet.transform.parent = cote1.transform;
			pet.GetComponent<WalkRandom> ().lv = lv;
			pet.GetComponent<WalkRandom> ().caculate ();
			if (lv != 0) {
				pet.GetComponent<Drag> ().lv = lv;
			}
			listcote1.Add (pet);
		} else if (lv <= 10) {
			pet = Instantiate (Petlist [petindex], createPos, Quaternion.identity) as GameObject;
			pet.transform.parent = cote2.transform;
			pet.GetComponent<WalkRandom> ().lv = lv;
			pet.GetComponent<WalkRandom> ().caculate ();
			pet.GetComponent<Drag> ().lv = lv;
			listcote2.Add (pet);
		} else if (lv <= 15) {
			pet = Instantiate (Petlist [petindex], createPos, Quaternion.identity) as GameObject;
			pet.transform.parent = cote3.transform;
			pet.GetComponent<WalkRandom> ().lv = lv;
			pet.GetComponent<WalkRandom> ().caculate ();
			pet.GetComponent<Drag> ().lv = lv;
			listcote3.Add (pet);
		} else if (lv <= 20) {
			pet = Instantiate (Petlist [petindex], createPos, Quaternion.identity) as GameObject;
			pet.transform.parent = cote4.transform;
			pet.GetComponent<WalkRandom> ().lv = lv;
			pet.GetComponent<WalkRandom> ().caculate ();
			pet.GetComponent<Drag> ().lv = lv;
			listcote4.Add (pet);
		} else if (lv <= 25) {
			pet = Instantiate (Petlist [petindex], createPos, Quaternion.identity) as GameObject;
			pet.transform.parent = cote5.transform;
			pet.GetComponent<WalkRandom> ().lv = lv;
			pet.GetComponent<WalkRandom> ().caculate ();
			pet.GetComponent<Drag> ().lv = lv;
			listcote5.Add (pet);
		} else {
			pet = Instantiate (Petlist [petindex], createPos, Quaternion.identity) as GameObject;
			pet.transform.parent = cote6.transform;
			pet.GetComponent<WalkRandom> ().lv = lv;
			pet.GetComponent<WalkRandom> ().caculate ();
			pet.GetComponent<Drag> ().lv = lv;
			listcote6.Add (pet);
		}
		// Hidden for 0.3 s so the spawn effect shows first; the null check covers a pet destroyed
		// during the wait.
		pet.SetActive (false);
		pet.gameObject.name = "pet"+lv.ToString();
		yield return new WaitForSeconds (0.3f);
		if (pet != null) {
			pet.SetActive (true);
		}
	}

	/// <summary>
	/// Position priority: the first tutorial buy uses a fixed point once, and a buy-button press
	/// replaces it with a random point. Otherwise createPos keeps what the caller set, such as the
	/// merge point. Level 1 uses Eff[0] and every other level uses Eff[1].
	/// </summary>
	public void CreatePetNum (int lv)
	{
		if (UIcontroller.buysheeptutor && !locktutorialpos) {
			locktutorialpos = true;
			createPos = new Vector3 (-2, 2, 0);
		}
		if (UIcontroller.pressbuysheep_btn) {
			UIcontroller.pressbuysheep_btn = false;
			createPos = new Vector2 (UnityEngine.Random.Range (-2.5f, 2.5f), UnityEngine.Random.Range (-1.5f, 3.5f));
		}
		if (time > 2) {
			if (lv == 1) {
				GameObject eff = Instantiate (Eff [0], createPos, Quaternion.identity) as GameObject;
				Destroy (eff, 1);
			} else {
				GameObject eff = Instantiate (Eff [1], createPos, Quaternion.identity) as GameObject;
				Destroy (eff, 1);
			}
		}
		StartCoroutine (createpet (lv));
		
	}

	/// <summary>
	/// Each pass recalculates every pet's rate before summing, so level or bonus changes apply
	/// within a second.
	/// </summary>
	IEnumerator Update1s ()
	{
		while (true) {
			tick +=1;
			cps1 = 0;
			cps2 = 0;
			cps3 = 0;
			cps4 = 0;
			cps5 = 0;
			cps6 = 0;
			cps = 0;
			foreach (var a in listcote1) {
				a.GetComponent<WalkRandom> ().caculate ();
				cps1 += a.GetComponent<WalkRandom> ().coinpersecond;
			}
			foreach (var a in listcote2) {
				a.GetComponent<WalkRandom> ().caculate ();
				cps2 += a.GetComponent<WalkRandom> ().coinpersecond;
			}
			foreach (var a in listcote3) {
				a.GetComponent<WalkRandom> ().caculate ();
				cps3 += a.GetComponent<WalkRandom> ().coinpersecond;
			}
			foreach (var a in listcote4) {
				a.GetComponent<WalkRandom> ().caculate ();
				cps4 += a.GetComponent<WalkRandom> ().coinpersecond;
			}
			foreach (var a in listcote5) {
				a.GetComponent<WalkRandom> ().caculate ();
				cps5 += a.GetComponent<WalkRandom> ().coinpersecond;
			}
			foreach (var a in listcote6) {
				a.GetComponent<WalkRandom> ().caculate ();
				cps6 += a.GetComponent<WalkRandom> ().coinpersecond;
			}
			cps = cps1 + cps2 + cps3 + cps4 + cps5 + cps6;
			// Credits every pen except the first active one in order 1 to 6, or pen 6 if none is
			// active. For example, with cps1 = 10, cps2 = 40 and cote1 active, 40 coins are added.
			if (cote1.activeSelf) {
				coin += (long)(cps - cps1);
			} else if (cote2.activeSelf) {
				coin += (long)(cps - cps2);
			} else if (cote3.activeSelf) {
				coin += (long)(cps - cps3);
			} else if (cote4.activeSelf) {
				coin += (long)(cps - cps4);
			} else if (cote5.activeSelf) {
				coin += (long)(cps - cps5);
			} else {
				coin += (long)(cps - cps6);
			}
			// While positive, item1house drops by one each second.
			if (PlayerPrefs.HasKey ("item1house") && PlayerPrefs.GetInt ("item1house") > 0) {
				PlayerPrefs.SetInt ("item1house", PlayerPrefs.GetInt ("item1house") - 1);
			}
		
			// tick is 1 only on the first pass after Start or after a resume.
			if (tick == 1) {
				Tony ();
				Mark ();
			}

			// Only the highest threshold reached raises its flag on each pass.
			if (cps >= 1000000000000f) {
				gamecentercontroller.callunlock1t = true;
			} else if (cps >= 1000000000) {
				gamecentercontroller.callunlock1b = true;
			} else if (cps >= 1000000) {
				gamecentercontroller.callunlock1m = true;
			} else if (cps >= 1000) {
				gamecentercontroller.callunlock1k = true;
			}
			yield return new WaitForSeconds (1);
		}
	}

	/// <summary>
	/// Offline payout. The elapsed seconds are the seconds since midnight minus the stored
	/// "timeout". If the stored "dateout" day is earlier, 86400 is added once. The result is capped
	/// at "tony" × 2 hours, so a stored 0 caps it at 0 and nothing is paid. The rate is halved
	/// under double-coin or a positive item1house. Nothing is paid for 60 s or less, or for a rate
	/// of 1 or less.
	/// </summary>
	void Tony ()
	{
		float valuecoin = cps;
		if (PlayerPrefs.HasKey ("isdoublecoin") || PlayerPrefs.GetInt ("item1house") > 0) {
			valuecoin /= 2;
		}
		int sec = (int)(DateTime.Now - DateTime.Now.Date).TotalSeconds;
		int day = DateTime.Now.DayOfYear;
		Debug.Log ("timeout " + sec + "timein " + PlayerPrefs.GetInt ("timeout"));
		sec -= PlayerPrefs.GetInt ("timeout");
		day -= PlayerPrefs.GetInt ("dateout");
		if (day > 0) {
			sec += 86400;
		}
		if (sec > PlayerPrefs.GetInt ("tony") * 2 * 3600) {
			sec = PlayerPrefs.GetInt ("tony") * 2 * 3600;
		}

		if (sec <= 60 || valuecoin <= 1) {
			return;
		}

		// Three branches by item1house. A negative value pays a tenth of rate × seconds. A value
		// below sec adds a tenth for the item1house seconds. Otherwise the base is doubled: rate
		// 100 and 600 s give 6000, doubled to 12000. Every branch then subtracts sec from
		// item1house.
		if (PlayerPrefs.GetInt ("item1house") < 0) {
			coin += (long)((valuecoin * sec) / 10);
			this.tony.transform.GetChild (2).GetComponent<Text> ().text = Parse.Tostring ((valuecoin * sec) / 10);
			this.tony.SetActive (true);
			PlayerPrefs.SetInt ("item1house", PlayerPrefs.GetInt ("item1house") - sec);
		} else if (PlayerPrefs.GetInt ("item1house") < sec) {
			coin += (long)((valuecoin * sec) / 10 + (valuecoin * PlayerPrefs.GetInt ("item1house")) / 10);
			this.tony.transform.GetChild (2).GetComponent<Text> ().text = Parse.Tostring ((valuecoin * sec) / 10 + (valuecoin * PlayerPrefs.GetInt ("item1house")) / 10);
			this.tony.SetActive (true);
			PlayerPrefs.SetInt ("item1house", PlayerPrefs.GetInt ("item1house") - sec);
		} else {
			coin += (long)((valuecoin * sec) / 10 * 2);
			this.tony.transform.GetChild (2).GetComponent<Text> ().text = Parse.Tostring ((valuecoin * sec) / 10 * 2);
			this.tony.SetActive (true);
			PlayerPrefs.SetInt ("item1house", PlayerPrefs.GetInt ("item1house") - sec);
		}

	}

	/// <summary>
	/// A stored "mark" of 0 means no payout. Elapsed time is found as in Tony but capped at "mark"
	/// × 2 hours, and each full 30 minutes counts as one wolf.
	/// </summary>
	void Mark ()
	{
		float valuecoin = cps;
		if (PlayerPrefs.GetInt ("mark") == 0) {
			return;
		}
		int sec = (int)(DateTime.Now - DateTime.Now.Date).TotalSeconds;
		int day = DateTime.Now.DayOfYear;
		sec -= PlayerPrefs.GetInt ("timeout");
		day -= PlayerPrefs.GetInt ("dateout");
		if (day > 0) {
			sec += 86400;
		}
		if (sec > PlayerPrefs.GetInt ("mark") * 2 * 3600) {
			sec = PlayerPrefs.GetInt ("mark") * 2 * 3600;
		}
		int wolves = sec / (30 * 60);
		if (wolves <= 0) {
			return;
		}
		mark.SetActive (true);
		// Every fifth wolf pays gems instead of coins. For example, 5 wolves at cps 250 give 4 ×
		// 250 × 10 = 10000 coins, and 1 × (floor(log10 251) + 1) = 3 gems.
		long coinbonus = (long)((wolves - (wolves / 5)) * valuecoin * 10);
		int gembonus = ((wolves / 5) * ((int)Mathf.Log10 (valuecoin + 1) + 1));
		coin += coinbonus;
		gem += gembonus;
		// Uses the singular wording for exactly one wolf.
		if (wolves == 1) {
			this.mark.transform.GetChild (2).GetComponent<Text> ().text = "I'd beated <color=red>" + wolves + "</color> wolf,\ngot <color=red>" + Parse.Tostring (coinbonus) + "</color> coin & <color=red>" + gembonus + "</color> gem for you!";
		} else {
			this.mark.transform.GetChild (2).GetComponent<Text> ().text = "I'd beated <color=red>" + wolves + "</color> wolves,\ngot <color=red>" + Parse.Tostring (coinbonus) + "</color> coin & <color=red>" + gembonus + "</color> gem for you!";
		}

	}


}


public static class Parse
{
	/// <summary>
	/// Divides by the largest suffix reached and keeps one decimal; below 1000 it rounds to a whole
	/// number. For example, 1234567 becomes "1.2 m".
	/// </summary>
	public static string Tostring (float a)
	{
		if (a >= 1000000000000) {
			return ((a / 1000000000000).ToString ("0.0") + " t");
		} else if (a >= 1000000000) {
			return ((a / 1000000000).ToString ("0.0") + " b");
		} else if (a >= 1000000) {
			return ((a / 1000000).ToString ("0.0") + " m");
		} else if (a >= 1000) {
			return ((a / 1000).ToString ("0.0") + " k");
		}
		return a.ToString ("0");
	}

	/// <summary>
	/// 500 × 2^(lv−1) × 1.1^(purchase+lv−1). For example, lv 1 with purchase 0 gives 500, and lv 3
	/// with purchase 0 gives 500 × 4 × 1.21 = 2420.
	/// </summary>
	public static float Getvaluecoin (int lv, int purchase)
	{
		return ((500 * Mathf.Pow (2, lv - 1)) * Mathf.Pow (1.1f, purchase + lv - 1));
	}
}
