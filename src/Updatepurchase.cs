/*
 * Runs one shop row for sheep level lv. Start finds the row's labels, buttons and icon by child
 * index, picks the icon, and shortly afterwards fills the price labels. Update then switches the
 * buy buttons every frame according to the level lock, the coin and gem balances, and the tutorial
 * state in tutorialcontroller.
 */
using UnityEngine;
using UnityEngine.UI;
public class Updatepurchase : MonoBehaviour {
    public int lv, purchase;
    Image texture;
    public Sprite spriteForcus, spritecountry;
    Text coinpersecond, buycoin, buygem;
    Button btcoin, btgem;
	void Awake(){

    }
	/// <summary>
	/// Child 0 is the coin button (rate label, price label, icon) and child 1 is the gem button
	/// (price label); the prefab layout must match these indexes.
	/// </summary>
	void Start ()
    {       
        coinpersecond = transform.GetChild(0).transform.GetChild(0).GetComponent<Text>();
        buycoin = transform.GetChild(0).transform.GetChild(1).GetComponent<Text>();
        buygem = transform.GetChild(1).transform.GetChild(0).GetComponent<Text>();
        btcoin = transform.GetChild(0).GetComponent<Button>();
        btgem = transform.GetChild(1).GetComponent<Button>();
        texture = transform.GetChild(0).transform.GetChild(2).GetComponent<Image>();
        if (lv <= 5)
        {
            spritecountry = SaveData.savedata.texture[lv - 1];
        }else
        {            
            // Levels above 5 look up the saved country name in savecountry. texture holds the five
            // base sheep first, so a match at index 2 uses texture 7. With no match the inspector
            // sprite stays.
            foreach (string country in SaveData.savedata.savecountry){
                if (country == PlayerPrefs.GetString("country" + lv))
                {                 
                    spritecountry = SaveData.savedata.texture[SaveData.savedata.savecountry.IndexOf(country) + 5];
                }              
            }
        }
        texture.sprite = spritecountry;
        Resetpurchase();       
    }

    void Update()
    {
        // Locks the newest levels: with maxlevel 10, levels 8 to 10 are locked. Above level 20 the
        // window grows by one, so with maxlevel 25 level 22 is locked as well. The first test
        // never locks level 1.
        if ((lv > GameController.gamecl.maxlevel - 3 && lv>1) || (lv > 20 && lv > GameController.gamecl.maxlevel - 4))
        {
            btcoin.interactable = false;
            btgem.interactable = false;
            texture.sprite = spriteForcus;
        }
        else
        {
            texture.sprite = spritecountry;
            // purchase is refreshed here only for unlocked rows; Resetdelaytime reads it later.
            purchase = GameController.gamecl.purchase[lv - 1];
            if (Parse.Getvaluecoin(lv,purchase) > GameController.gamecl.coin)
            {
                btcoin.interactable = false;
            }else
            {
                btcoin.interactable = true;
            }
            if (lv > GameController.gamecl.gem)
            {
                btgem.interactable = false;
            }else {
                btgem.interactable = true;
            }
        }

        if (GameController.isTutorialmode && lv == 1)
        {
            if (!tutorialcontroller.canbuy || tutorialcontroller.candrag)
            {
                btcoin.interactable = false;
                btgem.interactable = false;
                return;
            }
        }
        // This block is not limited to tutorial mode: while canbuy holds and no sheep has been
        // bought through the tutorial, the level 1 buttons turn on even when the player cannot
        // afford them.
        if (tutorialcontroller.canbuy && lv == 1 && !UIcontroller.buysheeptutor)
        {
            btcoin.interactable = true;
            btgem.interactable = true;
        }
    }

    public void Resetpurchase()
    {     
        Invoke("Resetdelaytime", 0.1f);
    }

    /// <summary>
    /// Runs 0.1 s after Start, so Update has already refreshed purchase. The rate label is 2^(lv -
    /// 1), for example 4 cps at level 3. The button states set here last only until the next
    /// Update.
    /// </summary>
    void Resetdelaytime()
    {
        coinpersecond.text = Parse.Tostring(Mathf.Pow(2, lv - 1)) + " cps";// cac nguyen thua so 2
        buycoin.text = Parse.Tostring(Parse.Getvaluecoin(lv, purchase));
        buygem.text = Parse.Tostring(lv);
        btcoin.interactable = false;
        btgem.interactable = true;
    }     
}
