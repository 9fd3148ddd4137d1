/*
 * Connects game progress to Google Play Games achievements and a leaderboard, and shows a floating
 * gems or coins message. Other code raises the public static flags, and Update handles each effect
 * flag by setting the text of moneyeff_obj and showing it. The CheckAchie coroutine, started in
 * Start, polls once a second, turns the player's max level into flags, and reports at most one
 * pending achievement per pass. A PlayerPrefs key named after each flag stops a repeat report, and
 * the listeners added in Start are removed in OnDestroy.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnionAssets.FLE;
public class gamecentercontroller : MonoBehaviour {
	private const string TUTORIAL_ACHIEVEMENT_ID = "ACHIEVEMENT_ID_TUTORIAL";
	private const string UnlockLV4_ACHIEVEMENT_ID = "ACHIEVEMENT_ID_LEVEL4";

	//ach
	public GameObject achie_obj;

	//show effect
	public GameObject moneyeff_obj; 
	public static bool calleff;
	/// <summary>
	/// This is the amount shown by the gem messages; zero or less keeps the previous text but still
	/// shows the object.
	/// </summary>
	public static int gemvalue=5;

	public static bool calleffsub;

	public static bool calleffsubcoin;
	/// <summary>
	/// This holds the text for the coin and free-text messages, and it must be non-null whenever
	/// either of those flags is set.
	/// </summary>
	public static string coinvalue;
	public static bool calleffstring;

	//unlock
	private bool unlocktutorial;
	public static bool callunlockLV4;
	public static bool callunlockBar2;
	public static bool callunlockBar3;
	public static bool callunlockBar4;
	public static bool callunlockBar5;

	public static bool callunlock1k;
	public static bool callunlock1m;
	public static bool callunlock1b;
	public static bool callunlock1t;
	public static bool callunlockmike;
	public static bool callunlockgrek;


	

	//ach
	public void showachie(){
		achie_obj.SetActive (true);
	}
	public void closeachie(){
		achie_obj.SetActive (false);
	}

	//leader broad
	private void OnScoreSubmited(GP_GamesResult result) {
		// Runs once the score is accepted, then unsubscribes itself so each showleaderbroad call
		// opens the board only once.
		SA_Singleton<GooglePlayManager>.instance.ShowLeaderBoardById("LEADERBOARD_ID");
		GooglePlayManager.ActionScoreSubmited -= OnScoreSubmited;
	}

	

	// Update is called once per frame
	void Update () {
		// Each flag is cleared before it is used, so a request is handled once; if several are set
		// in one frame, the last one's text wins.
		if (calleff) {
			calleff = false;
			if(gemvalue>0)
				moneyeff_obj.GetComponent<Text> ().text = "+" + gemvalue.ToString() + " GEMS";
			moneyeff_obj.SetActive (true);
		}
		if (calleffsub) {
			calleffsub = false;
			if(gemvalue>0)
				moneyeff_obj.GetComponent<Text> ().text = "-" + gemvalue.ToString() + " GEMS";
			moneyeff_obj.SetActive (true);
		}
		if (calleffsubcoin) {
			calleffsubcoin = false;
			moneyeff_obj.GetComponent<Text> ().text = "-" + coinvalue.ToString() + " COINS";
			moneyeff_obj.SetActive (true);
		}
		if (calleffstring) {
			calleffstring = false;
			moneyeff_obj.GetComponent<Text> ().text = coinvalue.ToString ();
			moneyeff_obj.SetActive (true);
		}

	}

	public void showleaderbroad(){
		GooglePlayManager.ActionScoreSubmited += OnScoreSubmited;
		// The callback is subscribed before the submit so it is in place when the result arrives;
		// the score sent is the highest level reached.
		SA_Singleton<GooglePlayManager>.instance.SubmitScoreById("LEADERBOARD_ID", GameController.gamecl.maxlevel);

	}


	//unlock
	private void OnAchievementUpdated(CEvent e) {
		GP_GamesResult result = e.data as GP_GamesResult;
		
	}
	
	private void OnAchievementsLoadedInfoListener() {
	}
	// Use this for initialization
	void Start () {
		StartCoroutine (CheckAchie ());

		SA_Singleton<GooglePlayManager>.instance.addEventListener("achievement_updated", OnAchievementUpdated);
		SA_Singleton<GooglePlayManager>.instance.addEventListener("achievements_loaded", OnAchievementsLoadedInfoListener);
	}
	void OnDestroy () {
		SA_Singleton<GooglePlayManager>.instance.removeEventListener("achievement_updated", OnAchievementUpdated);
		SA_Singleton<GooglePlayManager>.instance.removeEventListener("achievements_loaded", OnAchievementsLoadedInfoListener);
	}
	IEnumerator CheckAchie () {
		// Runs all session; a pass reports only while the device has a network connection.
		while (true) {
			if (Application.internetReachability != NetworkReachability.NotReachable) {
				int lv = GameController.gamecl.maxlevel;
				// Only exact level values raise a flag, so a level skipped between one-second
				// polls raises none; for example, a max level of 5 sets nothing.
				if (lv == 21) {
					callunlockBar5 = true;
				} else if (lv == 16) {
					callunlockBar4 = true;
				} else if (lv == 11) {
					callunlockBar3 = true;
				} else if (lv == 6) {
					callunlockBar2 = true;
				} else if (lv == 4) {
					callunlockLV4 = true;
				}
				// unlocktutorial is not saved, so the tutorial achievement is reported once per
				// session after tutorial mode ends, and that report uses up the pass.
				if (!unlocktutorial && !GameController.isTutorialmode) {
					unlocktutorial = true;
					SA_Singleton<GooglePlayManager>.instance.reportAchievementById (TUTORIAL_ACHIEVEMENT_ID);
				} else if (callunlockLV4 && !PlayerPrefs.HasKey ("callunlockLV4")) {
					callunlockLV4 = false;
					PlayerPrefs.SetInt ("callunlockLV4", 0);
					SA_Singleton<GooglePlayManager>.instance.reportAchievementById (UnlockLV4_ACHIEVEMENT_ID);
				} else if (callunlockBar2 && !PlayerPrefs.HasKey ("callunlockBar2")) {
					callunlockBar2 = false;
					PlayerPrefs.SetInt ("callunlockBar2", 0);
					// Bar achievements also raise achievermentcontroller.callrefresh, while the
					// level and coin achievements do not.
					achievermentcontroller.callrefresh = true;
					SA_Singleton<GooglePlayManager>.instance.reportAchievementById ("ACHIEVEMENT_ID_BAR2");
				} else if (callunlockBar3 && !PlayerPrefs.HasKey ("callunlockBar3")) {
					callunlockBar3 = false;
					achievermentcontroller.callrefresh = true;
					PlayerPrefs.SetInt ("callunlockBar3", 0);
					SA_Singleton<GooglePlayManager>.instance.reportAchievementById ("ACHIEVEMENT_ID_BAR3");
				} else if (callunlockBar4 && !PlayerPrefs.HasKey ("callunlockBar4")) {
					callunlockBar4 = false;
					achievermentcontroller.callrefresh = true;
					PlayerPrefs.SetInt ("callunlockBar4", 0);
					SA_Singleton<GooglePlayManager>.instance.reportAchievementById ("ACHIEVEMENT_ID_BAR4");
				} else if (callunlockBar5 && !PlayerPrefs.HasKey ("callunlockBar5")) {
					callunlockBar5 = false;
					achievermentcontroller.callrefresh = true;
					PlayerPrefs.SetInt ("callunlockBar5", 0);
					SA_Singleton<GooglePlayManager>.instance.reportAchievementById ("ACHIEVEMENT_ID_BAR5");
				} else if (callunlock1k && !PlayerPrefs.HasKey ("callunlock1k")) {
					callunlock1k = false;
					PlayerPrefs.SetInt ("callunlock1k", 0);
					SA_Singleton<GooglePlayManager>.instance.reportAchievementById ("ACHIEVEMENT_ID_1K");
				} else if (callunlock1m && !PlayerPrefs.HasKey ("callunlock1m")) {
					callunlock1m = false;
					PlayerPrefs.SetInt ("callunlock1m", 0);
					SA_Singleton<GooglePlayManager>.instance.reportAchievementById ("ACHIEVEMENT_ID_1M");
				} else if (callunlock1b && !PlayerPrefs.HasKey ("callunlock1b")) {
					callunlock1b = false;
					PlayerPrefs.SetInt ("callunlock1b", 0);
					SA_Singleton<GooglePlayManager>.instance.reportAchievementById ("ACHIEVEMENT_ID_1B");
				} else if (callunlock1t && !PlayerPrefs.HasKey ("callunlock1t")) {
					callunlock1t = false;
					PlayerPrefs.SetInt ("callunlock1t", 0);
					SA_Singleton<GooglePlayManager>.instance.reportAchievementById ("ACHIEVEMENT_ID_1T");
				} else if (callunlockmike && PlayerPrefs.HasKey ("tony") && !PlayerPrefs.HasKey ("callunlockmike")) {
					callunlockmike = false;
					PlayerPrefs.SetInt ("callunlockmike", 0);
					SA_Singleton<GooglePlayManager>.instance.reportAchievementById ("ACHIEVEMENT_ID_FRIEND1");
				} else if (callunlockgrek && PlayerPrefs.HasKey ("mark") && !PlayerPrefs.HasKey ("callunlockgrek")) {
					callunlockgrek = false;
					PlayerPrefs.SetInt ("callunlockgrek", 0);
					SA_Singleton<GooglePlayManager>.instance.reportAchievementById ("ACHIEVEMENT_ID_FRIEND2");
				}
			}
				// The wait runs whether or not the device is online, so offline polling still
				// happens once a second.
				yield return new WaitForSeconds (1f);


		}


	}
	

}
