/*
 * Fills a congratulation panel for GameController.gamecl.maxlevel when active() is called.
 * Children 2, 5 and 6 receive the sheep's sprite, its title and its earning text. Levels up to 5
 * use fixed textures, while higher levels look up the country name stored for that level.
 */
using UnityEngine;
using UnityEngine.UI;

public class congrate : MonoBehaviour {
		public int lv; 
		public Sprite spritecountry;
		void Update () {
	
		}
		public void active(){
				lv = GameController.gamecl.maxlevel;
				print ("LVVVVVVVVVVVV" + lv);
				if (lv <= 5) {
						// lv must be at least 1 here, or the texture index becomes -1.
						spritecountry = SaveData.savedata.texture [lv - 1];
						transform.GetChild (2).GetComponent<Image> ().sprite = spritecountry;
						transform.GetChild (5).GetComponent<Text> ().text = "SHEEP LV " + lv.ToString ();
						// The int cast happens before halving, so lv 3 gives 8 / 2 = 4 coins/s.
						long sell = (int)Mathf.Pow (2, lv) / 2;
						transform.GetChild (6).GetComponent<Text> ().text ="Realease "+ sell.ToString () + " coins/s";
				} else {
			
						foreach (string countryname in SaveData.savedata.savecountry) {
								if (countryname == PlayerPrefs.GetString ("country" + lv)) {
										// The texture index is the country's list position plus
										// five, past the fixed textures. With no match, the sprite
										// from the previous call is kept.
										spritecountry = SaveData.savedata.texture [SaveData.savedata.savecountry.IndexOf (countryname) + 5];
								}
						}
						transform.GetChild (2).GetComponent<Image> ().sprite = spritecountry;
						transform.GetChild (5).GetComponent<Text> ().text = PlayerPrefs.GetString ("country" + lv) + " SHEEP";
						int sell = (int)Mathf.Pow (2, lv) / 2;
						transform.GetChild (6).GetComponent<Text> ().text ="Realease "+ sell.ToString () + " coins/s";
				}
		
				// Level 7 and above set Admob.calladmob unless isnoadsdata is stored.
				if (lv > 6&&!PlayerPrefs.HasKey("isnoadsdata")) {
						Admob.calladmob = true;
				}
		}
}
