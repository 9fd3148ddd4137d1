/*
 * Drives one row of a reward list. The row's GameObject name, item1 to item6, decides which
 * PlayerPrefs keys and progress values make its claim button interactable. recheck runs on enable,
 * and again whenever another script sets the static callrefresh; the first instance to update
 * clears that flag, so only that instance rechecks. Press_Btn(id) adds gems on
 * GameController.gamecl and stores a claim key, where only the key's presence matters. For most
 * rewards it also passes the amount to gamecentercontroller through gemvalue and calleff. Rows 2
 * and 4 are tiered: each claim moves them on to the next missing key.
 */
using UnityEngine;
using UnityEngine.UI;

public class achievermentcontroller : MonoBehaviour {
		public Button button;
		public Sprite enable_img;
		public Text item_txt;
		public Text item_barnum_txt;
		public Image[] imglist;
		/// <summary>
		/// Reward for the current row-2 tier, set by recheck and paid by Press_Btn(2); it is
		/// static, so every instance shares the last value written.
		/// </summary>
		public static int item2stagevalue =2;
		// Use this for initialization
		void OnEnable(){	  
				recheck ();
		}

		public static bool callrefresh;

		void Update () {
				if (callrefresh) {
						callrefresh = false;
						recheck ();
				}
		}
		void recheck(){ 
				// item1 is enabled once tutorial mode is off and tutorialget is not yet stored;
				// nothing here turns it off again.
				if (gameObject.name == "item1") {
						if (!GameController.isTutorialmode && !PlayerPrefs.HasKey ("tutorialget")) {
								button.interactable = true;
						}
				} else if (gameObject.name == "item2") {
						// The first missing bar key picks the tier. For example, with bar2get
						// stored but not bar3get, the label shows 3, one image lights, the reward
						// is 15, and level 11 is needed.
						if(!PlayerPrefs.HasKey("bar2get")){
								item_barnum_txt.text = "2"; 
								print("ca1");
								item2stagevalue = 15;  
								// Below level 6, this tier leaves the button state as it was.
								if (GameController.gamecl.maxlevel >= 6) {
										button.interactable = true;	  
								} 
						}else if(!PlayerPrefs.HasKey("bar3get")){
								item_barnum_txt.text = "3"; 
								print("c21");
								imglist[0].sprite = enable_img;
								item2stagevalue = 15;  
								if (GameController.gamecl.maxlevel >= 11) {
										button.interactable = true;	  
								}else{
										button.interactable = false;	
								}
						}else if(!PlayerPrefs.HasKey("bar4get")){
								item_barnum_txt.text = "4";
								print("c23");
								imglist[0].sprite = enable_img;
								imglist[1].sprite = enable_img;
								// Tiers 4 and 5 pay 25 instead of 15.
								item2stagevalue = 25;  
								if (GameController.gamecl.maxlevel >= 16) {
										button.interactable = true;	  
								}else{
										button.interactable = false;	
								}
						}else if(!PlayerPrefs.HasKey("bar5get")){ 
								item_barnum_txt.text = "5";
								imglist[0].sprite = enable_img;
								imglist[1].sprite = enable_img;
								imglist[2].sprite = enable_img;
								item2stagevalue = 25;  
								if (GameController.gamecl.maxlevel >= 21){ 
										button.interactable = true;	  
								}else{
										button.interactable = false;	
								}
						}else{
								button.interactable = false;
						}

						// With all four bar keys present the button is off, and the label keeps the
						// last stored reward.
						item_txt.text = item2stagevalue.ToString();
				} else if (gameObject.name == "item3") {
						// item3 needs level 4, or a stored callunlockLV4, and no getlv4 key yet.
						if (GameController.gamecl.maxlevel >= 4 || PlayerPrefs.HasKey ("callunlockLV4")) {
								if (!PlayerPrefs.HasKey ("getlv4")) {
										button.interactable = true;
								}
						}
				} else if (gameObject.name == "item4") {
						// item4 tiers compare cps strictly above 1K, 1M, 1B and 1T, and each later
						// tier lights one more image.
						if(!PlayerPrefs.HasKey("get1k")){ 
								print("A:"+GameController.gamecl.cps);
								item_barnum_txt.text = "1K CPS";
								if (GameController.gamecl.cps > 1000) {
										button.interactable = true;	  
								}else{
										button.interactable = false;
								}
						}else if(!PlayerPrefs.HasKey("get1m")){ 
								print("B:"+GameController.gamecl.cps);
								if (GameController.gamecl.cps > 1000000) {
										button.interactable = true;	  
								}else{
										button.interactable = false;
								} 
								imglist[0].sprite = enable_img;
								item_barnum_txt.text = "1M CPS";
						}else if(!PlayerPrefs.HasKey("get1b")){ 
								print("C:"+GameController.gamecl.cps);
								imglist[0].sprite = enable_img;
								imglist[1].sprite = enable_img;
								if (GameController.gamecl.cps > 1000000000) {
										button.interactable = true;	  
								}else{
										button.interactable = false;
								}
								item_barnum_txt.text = "1B CPS";
						}else if(!PlayerPrefs.HasKey("get1t")){ 
								item_barnum_txt.text = "1T CPS";
								imglist[0].sprite = enable_img;
								imglist[1].sprite = enable_img;
								imglist[2].sprite = enable_img; 
								if (GameController.gamecl.cps > 1000000000000) {
										button.interactable = true;	  
								}else{
										button.interactable = false;
								}
						}else{
								// After all four claims, the full row shows only while cps stays
								// above 1T; otherwise nothing here changes.
								if(GameController.gamecl.cps > 1000000000000){ 
										item_barnum_txt.text = "1T CPS";
										imglist[0].sprite = enable_img;
										imglist[1].sprite = enable_img;
										imglist[2].sprite = enable_img; 
										imglist[3].sprite = enable_img; 
										button.interactable = false; 
								}
						}
				} else if (gameObject.name == "item5") {
						// GetInt returns 0 for a missing key, so the button stays as it is until
						// tony holds a positive value.
						if (PlayerPrefs.GetInt ("tony") > 0) {
								if (!PlayerPrefs.HasKey ("getitem5")) {
										button.interactable = true;
								}
						}
				} else if (gameObject.name == "item6") {
						if (PlayerPrefs.GetInt ("mark") > 0) {
								if (!PlayerPrefs.HasKey ("getitem6")) {
										button.interactable = true;
								}
						}
				}
		}  
		/// <summary>
		/// id matches the row number; the click sound plays for every id, even when nothing is
		/// granted.
		/// </summary>
		public void Press_Btn(int id){ 
				GameController.gamecl.callclick_sound ();
				if (id == 1) { 
						button.interactable = false;
						PlayerPrefs.SetInt ("tutorialget", 0);
						GameController.gamecl.gem += 10;
						gamecentercontroller.gemvalue = 10;
						gamecentercontroller.calleff = true;
				} else if (id == 2) { 
						// A tier pays only when its unlock key is stored and its claim key is not,
						// checked from bar 2 upward. It pays whatever recheck last put in
						// item2stagevalue, and raises no gem effect.
						if (PlayerPrefs.HasKey ("callunlockBar2")&&!PlayerPrefs.HasKey("bar2get")) {
								GameController.gamecl.gem += item2stagevalue;
								PlayerPrefs.SetInt ("bar2get", 0);
						}else if (PlayerPrefs.HasKey ("callunlockBar3")&&!PlayerPrefs.HasKey("bar3get")) {
								GameController.gamecl.gem += item2stagevalue;
								PlayerPrefs.SetInt ("bar3get", 0);
						}else if (PlayerPrefs.HasKey ("callunlockBar4")&&!PlayerPrefs.HasKey("bar4get")) {  
								PlayerPrefs.SetInt ("bar4get", 0);
								GameController.gamecl.gem += item2stagevalue;
						}else if (PlayerPrefs.HasKey ("callunlockBar5")&&!PlayerPrefs.HasKey("bar5get")) { 
								PlayerPrefs.SetInt ("bar5get", 0);
								GameController.gamecl.gem += item2stagevalue;
						} 
						// Rechecking moves the row to the next tier, with that tier's reward and
						// level requirement.
						recheck ();
				} else if (id == 3) {
						
						// The button stays off afterwards, because recheck only turns it on while
						// getlv4 is missing.
						PlayerPrefs.SetInt ("getlv4", 0);
						button.interactable = false;
						GameController.gamecl.gem += 10;
						gamecentercontroller.gemvalue = 10;
						gamecentercontroller.calleff = true;
				} else if (id == 4) { 
						// Each claim pays 25 gems and records one tier key, in the order 1k, 1m,
						// 1b, 1t.
						if(!PlayerPrefs.HasKey("get1k")){
								PlayerPrefs.SetInt ("get1k", 0);
								GameController.gamecl.gem += 25;
								gamecentercontroller.gemvalue = 25;
								gamecentercontroller.calleff = true;
								recheck ();
						}else if(!PlayerPrefs.HasKey("get1m")){
								PlayerPrefs.SetInt ("get1m", 0);
								GameController.gamecl.gem += 25;
								gamecentercontroller.gemvalue = 25;
								gamecentercontroller.calleff = true;
								recheck ();
						}else if(!PlayerPrefs.HasKey("get1b")){
								PlayerPrefs.SetInt ("get1b", 0);
								GameController.gamecl.gem += 25;
								gamecentercontroller.gemvalue = 25;
								gamecentercontroller.calleff = true;
								recheck ();
						}else if(!PlayerPrefs.HasKey("get1t")){
								PlayerPrefs.SetInt ("get1t", 0);
								GameController.gamecl.gem += 25;
								gamecentercontroller.gemvalue = 25;
								gamecentercontroller.calleff = true;
								// On the last tier the button is turned off directly instead of
								// through recheck.
								button.interactable = false;
						} 
				} else if (id == 5) {
						
						PlayerPrefs.SetInt ("getitem5", 0);
						button.interactable = false;
						GameController.gamecl.gem += 10;
						gamecentercontroller.gemvalue = 10;
						gamecentercontroller.calleff = true;
				} else if (id == 6) {
						
						PlayerPrefs.SetInt ("getitem6", 0);
						button.interactable = false;
						gamecentercontroller.gemvalue = 10;
						gamecentercontroller.calleff = true;
						GameController.gamecl.gem += 10;
				}
		}
}
