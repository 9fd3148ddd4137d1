/*
 * Drives the shop screen's buttons. Real-money buttons hand a product id to
 * GameBillingManager.purchase. Item buttons spend gems or coins on GameController.gamecl and raise
 * a tier counter in PlayerPrefs ("item1house", "item2", "tony", "mark"); SaveData's leave-game
 * reminder reads the last two. A rewarded ad gives one gem and stores its start time, and Update
 * compares that time with the clock every frame to switch the free gem button. Each charge also
 * leaves an amount and a flag in gamecentercontroller's static fields.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;

public class Store : MonoBehaviour {
    /// <summary>
    /// The five gem ids are sent with "ver13" appended; remove-ads and double-coin ids are sent as
    /// they stand.
    /// </summary>
    private const string sheepevo_buy60gem = "sheepevo_buy60gem_fix";
    private const string sheepevo_buy200gem = "sheepevo_buy200gem";
    private const string sheepevo_buy500gem = "sheepevo_buy500gem";
    private const string sheepevo_buy1200gem = "sheepevo_buy1200gem";
    private const string sheepevo_buy3500gem = "sheepevo_buy3500gem";

    //ads
    private const string sheepevo_removeads = "sheepevo_removeads";
    private const string sheepevo_doublecoin = "sheepevo_doublecoin";

    /// <summary>
    /// Its Button's interactable state is switched by Update and ClickFreeGemBtn.
    /// </summary>
    public GameObject freegembtn;
   
    private System.TimeSpan checktime = new System.TimeSpan(0,-1,0);
    private System.DateTime dayvalue;
    private System.DateTime currentime;
    static Action<ShowResult> lg;

    /// <summary>
    /// Each of these billing handlers only logs what it receives.
    /// </summary>
    void billingSupportedEvent() {
        Debug.Log("billingSupportedEvent");
    }
    void billingNotSupportedEvent(string error) {
        Debug.Log("billingNotSupportedEvent: " + error);
    }
    void queryInventoryFailedEvent(string error) {
        Debug.Log("queryInventoryFailedEvent: " + error);
    }

    void Awake() {
        // Invoke finds initUnityAds by name after 5 s, so renaming that method silently stops ads
        // being set up.
        Invoke("initUnityAds", 5f);
       Debug.Log("init shop");
    }

    void initUnityAds() {
        if (Advertisement.isSupported) {
            Advertisement.allowPrecache = true;
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        } else {
            Debug.Log("Platform not supported");
        }
    }


    void Start() {
    }

    void purchaseFailedEvent(int errorCode, string errorMessage) {
        Debug.Log("purchaseFailedEvent: " + errorMessage);
    }

    void consumePurchaseFailedEvent(string error) {
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }

    /// <summary>
    /// The free gem button turns back on once an ad is ready and at least six minutes have passed
    /// since the last watch, and is off while a stored watch is younger, after a restart too.
    /// </summary>
    void Update()
    {
        // The stored ticks are parsed every frame: a watch at 10:00 seen at 10:04 gives 4 minutes
        // and forces the button off.
        if (PlayerPrefs.HasKey("checkpointEarGemday"))
        {
            currentime = System.DateTime.Now;
            //convert back to DateTime
            dayvalue = System.DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("checkpointEarGemday")));
            checktime = currentime.Subtract(dayvalue);
            if (checktime.TotalMinutes < 6)
            {
                freegembtn.GetComponent<Button>().interactable = false;
            }
        }

        // Without a stored timestamp both times are default values, so the difference is zero and
        // the button is left as the scene has it.
        checktime = currentime.Subtract(dayvalue); 

        // The button is re-enabled only here, and only while an ad is ready; with no ad it keeps
        // its state however long has passed.
        if(Advertisement.isReady(null))
        {
            // The whole span since the last watch counts, so 62 minutes passes as well as 6.
            if (checktime.TotalMinutes >= 6)
            {
                if (!freegembtn.GetComponent<Button>().interactable)
                {
                    freegembtn.GetComponent<Button>().interactable = true;
                }
            }
        }
    }

    public void ClickFreeGemBtn(){
        GameController.gamecl.callclick_sound();

        // With no ready ad the tap only plays the click sound.
        if (Advertisement.isReady(null))
        {
            // The button is disabled and the timestamp is stored before Show, so the cooldown
            // starts whether or not the ad completes.
            freegembtn.GetComponent<Button>().interactable = false;
            //convert DateTime to a string that can be stored in the iOS defaults class or other storage
            PlayerPrefs.SetString("checkpointEarGemday", System.DateTime.Now.ToBinary().ToString());

            ShowOptions options = new ShowOptions();
            options.resultCallback = (ShowResult result) =>
            {
                // Finished and Skipped both add one gem; any other result adds nothing, though the
                // cooldown has already begun.
                if (result == ShowResult.Finished)
                {
                    GameController.gamecl.gem += 1;
                }
                else if (result == ShowResult.Skipped)
                {
                    GameController.gamecl.gem += 1;
                }
            };

           Advertisement.Show(null, options);
        }
    }

    public void ClickBuy60Gem() {
        GameController.gamecl.callclick_sound();
        GameBillingManager.purchase(sheepevo_buy60gem+"ver13");

    }

    public void ClickBuy200Gem() {
        GameController.gamecl.callclick_sound();
        GameBillingManager.purchase(sheepevo_buy200gem + "ver13");
    }

    public void ClickBuy500Gem() {
        GameController.gamecl.callclick_sound();
        GameBillingManager.purchase(sheepevo_buy500gem + "ver13");

    }

    public void ClickBuy1200Gem() {
        GameController.gamecl.callclick_sound();
        GameBillingManager.purchase(sheepevo_buy1200gem + "ver13");
    }

    public void ClickBuy3500Gem() {
        GameController.gamecl.callclick_sound();
        GameBillingManager.purchase(sheepevo_buy3500gem + "ver13");

    }

    public void ClickRemoveAds() {
        GameController.gamecl.callclick_sound();
        // Once "isnoadsdata" exists, no purchase is started.
        if (!PlayerPrefs.HasKey("isnoadsdata")) {
            GameBillingManager.purchase(sheepevo_removeads);
        }
    }

    public void ClickDoubleCoin() {
        GameController.gamecl.callclick_sound();
        GameBillingManager.purchase(sheepevo_doublecoin);
    }

    public void ClickItem1() {
        GameController.gamecl.callclick_sound();
        // Costs 5 gems and adds two hours, 7200 s, to "item1house".
        if (GameController.gamecl.gem >=5) {
            GameController.gamecl.gem -= 5;
            gamecentercontroller.gemvalue = 5;
            gamecentercontroller.calleffsub = true;
            // A non-negative value is extended and a negative one replaced: 3000 becomes 10200,
            // while -50 becomes 7200.
            if (PlayerPrefs.GetInt("item1house") >= 0) {
                PlayerPrefs.SetInt("item1house", PlayerPrefs.GetInt("item1house") + (60 * 60 * 2));
            } else {
                PlayerPrefs.SetInt("item1house", 60 * 60 * 2);
            }
        }
    }

    public void ClickItem2() {
        GameController.gamecl.callclick_sound();
        // The "item2" counter sets the gem price: 5 with no key, then 10, 15, 20 and 25 for stored
        // 1 to 4.
        int firstpitem = 0;
        int itemvalue = 5;
        bool checkmax = false;
        if (PlayerPrefs.HasKey("item2")) {
            firstpitem = PlayerPrefs.GetInt("item2");
            if (firstpitem == 1) {
                itemvalue = 10;
            } else if (firstpitem == 2) {
                itemvalue = 15;
            } else if (firstpitem == 3) {
                itemvalue = 20;
            } else if (firstpitem == 4) {
                itemvalue = 25;
            } else {
                // Any other stored value, 0 or 5 and up, counts as maxed and blocks the purchase.
                checkmax = true;
            }
        }

        if (GameController.gamecl.gem >= itemvalue && !checkmax) {
            GameController.gamecl.gem -= itemvalue;
            gamecentercontroller.gemvalue = itemvalue;
            gamecentercontroller.calleffsub = true;

            if (PlayerPrefs.HasKey("item2")) {
                int countnum = PlayerPrefs.GetInt("item2");
                PlayerPrefs.SetInt("item2", countnum + 1);
            } else {
                // The first purchase clears Updateitem.isdisableme and starts the counter at 1;
                // later ones add one.
                Updateitem.isdisableme = false;
                PlayerPrefs.SetInt("item2", 1);
            }

        }
    }

    public void ClickItem2coin() {
        GameController.gamecl.callclick_sound();
        int firstpitem = 0;
        // Shares the "item2" counter with ClickItem2, so a coin purchase also raises the gem price
        // and vice versa. Coin tiers are 500, 5K, 50K, 500K and 5M for no key and stored 1 to 4.
        int itemvalue = 500;
        gamecentercontroller.coinvalue = "500";
        if (PlayerPrefs.HasKey("item2")) {
            firstpitem = PlayerPrefs.GetInt("item2");
            if (firstpitem == 1) {
                itemvalue = 5000;
                gamecentercontroller.coinvalue = "5K";
            } else if (firstpitem == 2) {
                itemvalue = 50000;
                gamecentercontroller.coinvalue = "50K";
            } else if (firstpitem == 3) {
                itemvalue = 500000;
                gamecentercontroller.coinvalue = "500K";
            } else if (firstpitem == 4) {
                gamecentercontroller.coinvalue = "5M";
                itemvalue = 5000000;
            } else if (firstpitem == 5) {
                // A stored 5 ends the method without charging; values outside 1 to 5 keep the 500
                // default.
                return;
            }
        }

        if (GameController.gamecl.coin >= itemvalue) {
            Debug.Log("sub: " + itemvalue);
            GameController.gamecl.coin -= itemvalue;
            gamecentercontroller.calleffsubcoin = true;

            if (PlayerPrefs.HasKey("item2")) {
                int countnum = PlayerPrefs.GetInt("item2");
                PlayerPrefs.SetInt("item2", countnum + 1);
            } else {
                Updateitem.isdisableme = false;
                PlayerPrefs.SetInt("item2", 1);
            }
        }
    }

    public void ClickItem3coin() {
        GameController.gamecl.callclick_sound();
        // The "tony" level sets a price ten times the last: 500 to 5000000 coins for levels 0 to
        // 4. From level 5 no branch matches and nothing is charged.
        int tony = PlayerPrefs.GetInt("tony");
        bool paid = false;
        if (tony == 0) {
            if (GameController.gamecl.coin >= 500) {
                GameController.gamecl.coin -= 500;
                gamecentercontroller.coinvalue = "500";
                gamecentercontroller.calleffsubcoin = true;
                paid = true;
            }
        } else if (tony == 1) {
            if (GameController.gamecl.coin >= 5000) {
                GameController.gamecl.coin -= 5000;
                gamecentercontroller.coinvalue = "5K";
                gamecentercontroller.calleffsubcoin = true;
                paid = true;
            }
        } else if (tony == 2) {
            if (GameController.gamecl.coin >= 50000) {
                GameController.gamecl.coin -= 50000;
                gamecentercontroller.coinvalue = "50K";
                gamecentercontroller.calleffsubcoin = true;
                paid = true;
            }
        } else if (tony == 3) {
            if (GameController.gamecl.coin >= 500000) {
                GameController.gamecl.coin -= 500000;
                gamecentercontroller.coinvalue = "500K";
                gamecentercontroller.calleffsubcoin = true;
                paid = true;
            }
        } else if (tony == 4) {
            if (GameController.gamecl.coin >= 5000000) {
                GameController.gamecl.coin -= 5000000;
                gamecentercontroller.coinvalue = "5M";
                gamecentercontroller.calleffsubcoin = true;
                paid = true;
            }
        }

        // Only a completed charge raises the level, and PushNotification turns that level into two
        // hours of reminder delay each.
        if (paid) {
            PlayerPrefs.SetInt("tony", tony + 1);
            gamecentercontroller.callunlockmike = true;
        }
    }

    public void ClickItem3gem() {
        GameController.gamecl.callclick_sound();
        // Same "tony" level as the coin button, priced at 5 * (level + 1) gems, so level 2 costs
        // 15.
        int tony = PlayerPrefs.GetInt("tony");
        bool paid = false;
        if (tony == 0) {
            if (GameController.gamecl.gem >= 5) {
                GameController.gamecl.gem -= 5;
                gamecentercontroller.gemvalue = 5;
                gamecentercontroller.calleffsub = true;
                paid = true;
            }
        } else
          if (tony == 1) {
            if (GameController.gamecl.gem >= 10) {
                GameController.gamecl.gem -= 10;
                gamecentercontroller.gemvalue = 10;
                gamecentercontroller.calleffsub = true;
                paid = true;
            }
        } else if (tony == 2) {
            if (GameController.gamecl.gem >= 15) {
                GameController.gamecl.gem -= 15;
                gamecentercontroller.gemvalue = 15;
                gamecentercontroller.calleffsub = true;
                paid = true;
            }
        } else if (tony == 3) {
            if (GameController.gamecl.gem >= 20) {
                GameController.gamecl.gem -= 20;
                gamecentercontroller.gemvalue = 20;
                gamecentercontroller.calleffsub = true;
                paid = true;
            }
        } else if (tony == 4) {
            if (GameController.gamecl.gem >= 25) {
                GameController.gamecl.gem -= 25;
                gamecentercontroller.gemvalue = 25;
                gamecentercontroller.calleffsub = true;
                paid = true;
            }
        }

        if (paid) {
            PlayerPrefs.SetInt("tony", tony + 1);
            gamecentercontroller.callunlockmike = true;
        }
    }

    public void ClickItem4coin() {
        GameController.gamecl.callclick_sound();
        // Mirrors ClickItem3coin on the "mark" level, with the same coin tiers, and sets
        // callunlockgrek on payment.
        int mark = PlayerPrefs.GetInt("mark");
        bool paid = false;
        if (mark == 0) {
            if (GameController.gamecl.coin >= 500) {
                GameController.gamecl.coin -= 500;
                gamecentercontroller.coinvalue = "500";
                gamecentercontroller.calleffsubcoin = true;
                paid = true;
            }
        } else if (mark == 1) {
            if (GameController.gamecl.coin >= 5000) {
                GameController.gamecl.coin -= 5000;
                gamecentercontroller.coinvalue = "5K";
                gamecentercontroller.calleffsubcoin = true;
                paid = true;
            }
        } else if (mark == 2) {
            if (GameController.gamecl.coin >= 50000) {
                GameController.gamecl.coin -= 50000;
                gamecentercontroller.coinvalue = "50K";
                gamecentercontroller.calleffsubcoin = true;
                paid = true;
            }
        } else if (mark == 3) {
            if (GameController.gamecl.coin >= 500000) {
                GameController.gamecl.coin -= 500000;
                gamecentercontroller.coinvalue = "500K";
                gamecentercontroller.calleffsubcoin = true;
                paid = true;
            }

        } else if (mark == 4) {
            if (GameController.gamecl.coin >= 5000000) {
                GameController.gamecl.coin -= 5000000;
                gamecentercontroller.coinvalue = "5M";
                gamecentercontroller.calleffsubcoin = true;
                paid = true;
            }
        }

        if (paid) {
            PlayerPrefs.SetInt("mark", mark + 1);
            gamecentercontroller.callunlockgrek = true;
        }
    }

    public void ClickItem4gem() {
        GameController.gamecl.callclick_sound();
        // Gem tiers of 5 to 25 follow the "mark" level; coin and gem purchases advance the same
        // level, and nothing matches from 5 up.
        int mark = PlayerPrefs.GetInt("mark");
        bool paid = false;
        if (mark == 0) {
            if (GameController.gamecl.gem >= 5) {
                GameController.gamecl.gem -= 5;
                gamecentercontroller.gemvalue = 5;
                gamecentercontroller.calleffsub = true;
                paid = true;
            }
        } else if (mark == 1) {
            if (GameController.gamecl.gem >= 10) {
                GameController.gamecl.gem -= 10;
                gamecentercontroller.gemvalue = 10;
                gamecentercontroller.calleffsub = true;
                paid = true;
            }
        } else if (mark == 2) {
            if (GameController.gamecl.gem >= 15) {
                GameController.gamecl.gem -= 15;
                gamecentercontroller.gemvalue = 15;
                gamecentercontroller.calleffsub = true;
                paid = true;
            }
        } else if (mark == 3) {
            if (GameController.gamecl.gem >= 20) {
                GameController.gamecl.gem -= 20;
                gamecentercontroller.gemvalue = 20;
                gamecentercontroller.calleffsub = true;
                paid = true;
            }

        } else if (mark == 4) {
            if (GameController.gamecl.gem >= 25) {
                GameController.gamecl.gem -= 25;
                gamecentercontroller.gemvalue = 25;
                gamecentercontroller.calleffsub = true;
                paid = true;
            }
        }

        if (paid) {
            PlayerPrefs.SetInt("mark", mark + 1);
            gamecentercontroller.callunlockgrek = true;
        }
    }

}
