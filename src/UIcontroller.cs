/*
 * Drives the main game screen: each frame it copies coin, gem and coins-per-second totals from
 * GameController.gamecl into the labels and syncs the pen arrows and per-pen overlays with
 * whichever cote object is active. Button handlers buy sheep with coins or gems, step through the
 * six pens in order, and open most panels after Resetobject has hidden the others. Tutorial
 * progress lives in static flags read by other classes and in PlayerPrefs keys such as "tutorial",
 * "rightclick" and "item2", so the order of those handlers matters: the store stays shut until
 * closetutorial saves its key, and Gohome ends tutorial mode only once "item2" exists.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIcontroller : MonoBehaviour
{
    public Text cps;
    public Text[] coin;
    public Text[] gem;
    public GameObject tutorial, home, store, quitgame, congrate, setting, rating, paneltony, panelmark, nextcotehand, tutorialdesktop;
    public GameObject leftButton, rightButton, uicote1, uicote2, uicote3, uicote4, uicote5, uicote6, maxsheep;
    /// <summary>
    /// Set by either buy handler in tutorial mode; Updatepurchase reads it so it stops re-enabling
    /// the level 1 buy buttons after that purchase.
    /// </summary>
    static public bool buysheeptutor = false;
    /// <summary>
    /// Sheep count of the pen on screen, rewritten every frame by updateCote and read by both buy
    /// handlers and Maxsheep.
    /// </summary>
    private int currentsheep;
    public static bool pressbuysheep_btn = false, gotoshoptutor = false, endtutorshop = false, pressgostore_btn = false, isclose_congrabtn = false;

    private DateTime dayvalue;
    private DateTime currentime;
    TimeSpan countdowntime = new TimeSpan(0, -1, 0);

    bool isProcessing;
    public void Exitgame()
    {
        Application.Quit();
    }
    /// <summary>
    /// The price comes from Parse.Getvaluecoin using the purchase count from before it is
    /// incremented, so the amount checked and the amount deducted are the same. lv indexes purchase
    /// at lv - 1, so lv must be 1 or more. The tutorial flags are set even when the pen is full or
    /// coins fall short.
    /// </summary>
    public void Buysheepbycoin(int lv)
    {
        if (GameController.isTutorialmode)
        {
            buysheeptutor = true;
            tutorialcontroller.canbuy = false;
        }
        GameController.gamecl.callclick_sound();
        // currentsheep is refreshed every frame by updateCote, so this capacity check applies to
        // the pen currently on screen.
        if (currentsheep >= GameController.gamecl.numbarn[GameController.gamecl.barncote])
        {
            Maxsheep(GameController.gamecl.numbarn[GameController.gamecl.barncote]);
            return;
        }
        int purchase = GameController.gamecl.purchase[lv - 1];
        if (GameController.gamecl.coin >= Parse.Getvaluecoin(lv,purchase))
        {
            if (!GameController.isTutorialmode)
            {
                pressbuysheep_btn = true;
            }
            GameController.gamecl.purchase[lv - 1]++;
            GameController.gamecl.coin -= (long)Parse.Getvaluecoin(lv, purchase);
            GameController.gamecl.CreatePetNum(lv);
        }
    }

    /// <summary>
    /// The gem price equals the level, so a level 4 sheep costs 4 gems. In tutorial mode the call
    /// is ignored until tutorialcontroller.canbuy is true.
    /// </summary>
    public void Buysheepbygem(int lv)
    {
        if (GameController.isTutorialmode)
        {
            if (!tutorialcontroller.canbuy)
                return;
            else
                buysheeptutor = true;
        }       
        GameController.gamecl.callclick_sound();
        if (currentsheep >= GameController.gamecl.numbarn[GameController.gamecl.barncote])
        {
            Maxsheep(GameController.gamecl.numbarn[GameController.gamecl.barncote]);
            return;
        }
        if (GameController.gamecl.gem >= lv)
        {
            if (!GameController.isTutorialmode)
            {
                pressbuysheep_btn = true;
            }
            GameController.gamecl.gem -= lv;
            GameController.gamecl.CreatePetNum(lv);
        }
    }
    /// <summary>
    /// Shows the full-pen panel, whose child 2 gets a count such as "12/12" built from currentsheep
    /// and the pen capacity.
    /// </summary>
    public void Maxsheep(int max)
    {
        maxsheep.SetActive(true);
        maxsheep.transform.GetChild(2).gameObject.GetComponent<Text>().text = currentsheep.ToString() + "/" + max.ToString();
    }

    void calltutorial()
    {
        tutorial.SetActive(true);
    }
    /// <summary>
    /// A saved "tutorial" key removes the tutorial object on later launches. GetInt returns 0 when
    /// "rating" was never saved, so the rating prompt is scheduled 160 seconds in until Rating has
    /// been pressed once.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.HasKey("tutorial"))
        {
            Destroy(tutorial);
        }


        if (PlayerPrefs.GetInt("rating") < 1)
        {
            Invoke("ShowRating", 160);
        }
    }
    /// <summary>
    /// Saving the key here lets Start drop the tutorial on the next launch and lets Gostore open
    /// during tutorial mode.
    /// </summary>
    public void closetutorial()
    {
        gotoshoptutor = true;
        PlayerPrefs.SetInt("tutorial", 1);
        Destroy(tutorial);
    }
    void ShowRating()
    {
        if (!GameController.isTutorialmode)
        {
            rating.SetActive(true);
        }
    }
    void Update()
    {
        // The flag is cleared as it is read, so the tutorial panel opens once each time Drag
        // raises it.
        if (Drag.endtutorialfusion)
        {
            Drag.endtutorialfusion = false;
            calltutorial();
        }
        updateCPS();
        updateCote();
    }

    /// <summary>
    /// Both index 0 and index 1 of coin and gem are filled, so each array needs at least two
    /// labels.
    /// </summary>
    public void updateCPS()
    {
        cps.text = Parse.Tostring(GameController.gamecl.cps) + " cps";
        coin[0].text = Parse.Tostring(GameController.gamecl.coin);
        gem[0].text = Parse.Tostring(GameController.gamecl.gem);

        coin[1].text = Parse.Tostring(GameController.gamecl.coin);
        gem[1].text = Parse.Tostring(GameController.gamecl.gem);

    }
    /// <summary>
    /// Pen cote1 hides the left arrow and cote6 hides the right; the uicote overlays mirror the
    /// cote objects one to one.
    /// </summary>
    public void updateCote()
    {
        leftButton.SetActive(!GameController.gamecl.cote1.activeSelf);
        // This hint check runs before rightButton is updated below, so it sees the arrow state
        // left by the last frame. Because the "rightclick" test comes first, nextcotehand is not
        // touched after clickRightButton has destroyed it.
        if (!PlayerPrefs.HasKey("rightclick") && rightButton.activeSelf && !nextcotehand.activeSelf && !congrate.activeSelf && !PlayerPrefs.HasKey("sheep6"))
        {
            nextcotehand.SetActive(true);
        }
        rightButton.SetActive(!GameController.gamecl.cote6.activeSelf);
        uicote1.SetActive(GameController.gamecl.cote1.activeSelf);
        uicote2.SetActive(GameController.gamecl.cote2.activeSelf);
        uicote3.SetActive(GameController.gamecl.cote3.activeSelf);
        uicote4.SetActive(GameController.gamecl.cote4.activeSelf);
        uicote5.SetActive(GameController.gamecl.cote5.activeSelf);
        uicote6.SetActive(GameController.gamecl.cote6.activeSelf);
        //  update number of sheep and ground
        if (uicote1.activeSelf)
        {
            // If more than one overlay were active, the later checks would overwrite the earlier
            // ones, so the highest active pen would win.
            currentsheep = GameController.gamecl.listcote1.Count;
        }
        if (uicote2.activeSelf)
        {
            currentsheep = GameController.gamecl.listcote2.Count;
        }
        if (uicote3.activeSelf)
        {
            currentsheep = GameController.gamecl.listcote3.Count;
        }
        if (uicote4.activeSelf)
        {
            currentsheep = GameController.gamecl.listcote4.Count;
        }
        if (uicote5.activeSelf)
        {
            currentsheep = GameController.gamecl.listcote5.Count;
        }
        if (uicote6.activeSelf)
        {
            currentsheep = GameController.gamecl.listcote6.Count;
        }
        // set active button "voi phai" khi level hien tai bang voi level max
        if (GameController.gamecl.cote1.activeSelf && GameController.gamecl.maxlevel <=5)
        {
            rightButton.SetActive(false);
        }
        else if (GameController.gamecl.cote2.activeSelf && GameController.gamecl.maxlevel <= 10)
        {
            rightButton.SetActive(false);
        }
        else if (GameController.gamecl.cote3.activeSelf && GameController.gamecl.maxlevel <= 15)
        {
            rightButton.SetActive(false);
        }
        else if (GameController.gamecl.cote4.activeSelf && GameController.gamecl.maxlevel <= 20)
        {
            rightButton.SetActive(false);
        }
        else if (GameController.gamecl.cote5.activeSelf && GameController.gamecl.maxlevel <= 25)
        {
            rightButton.SetActive(false);
        }
        else if (GameController.gamecl.cote6.activeSelf && GameController.gamecl.maxlevel <=30)
        {
            rightButton.SetActive(false);
        }
    }
    /// <summary>
    /// Hides every popup panel but leaves home, tutorial and the pens alone; the navigation
    /// handlers call it before showing their own panel.
    /// </summary>
    void Resetobject()
    {
        rating.SetActive(false);
        paneltony.SetActive(false);
        panelmark.SetActive(false);
        quitgame.SetActive(false);
        congrate.SetActive(false);
        store.SetActive(false);
        setting.SetActive(false);
        maxsheep.SetActive(false);
    }
    /// <summary>
    /// During tutorial mode the store stays closed until the "tutorial" key exists; opening it then
    /// raises pressgostore_btn for the tutorial flow.
    /// </summary>
    public void Gostore()
    {
        if (!PlayerPrefs.HasKey("tutorial") && GameController.isTutorialmode)
        {
            return;
        }
        GameController.gamecl.callclick_sound();
        Resetobject();
        store.SetActive(true);
        if (GameController.isTutorialmode)
        {
            pressgostore_btn = true;
        }
    }
    /// <summary>
    /// In tutorial mode home opens only once "item2" is saved, and that same visit turns tutorial
    /// mode off.
    /// </summary>
    public void Gohome()
    {
        if (GameController.isTutorialmode)
        {
            if (!PlayerPrefs.HasKey("item2"))
                return;
        }
        GameController.gamecl.callclick_sound();
        Resetobject();
        home.SetActive(true);
        if (PlayerPrefs.HasKey("item2") && GameController.isTutorialmode)
        {
            GameController.isTutorialmode = false;
        }
    }

    /// <summary>
    /// Closing the reward panel returns to home through Resetobject and raises isclose_congrabtn.
    /// </summary>
    public void Close_congra()
    {
        isclose_congrabtn = true;
        GameController.gamecl.callclick_sound();
        Resetobject();
        home.SetActive(true);
    }
    public void Disable(GameObject obj)
    {
        GameController.gamecl.callclick_sound();
        obj.SetActive(false);
    }
    public void Quitgame()
    {
        GameController.gamecl.callclick_sound();
        Resetobject();
        quitgame.SetActive(true);
    }
    public void Congrate()
    {
        Resetobject();
        congrate.SetActive(true);
    }
    /// <summary>
    /// Toggles the settings panel without Resetobject; in tutorial mode the tutorialdesktop sprite
    /// is hidden while settings are open and shown again when they close.
    /// </summary>
    public void Setting()
    {
        GameController.gamecl.callclick_sound();
        setting.SetActive(!setting.activeSelf);
        if (GameController.isTutorialmode)
        {
            tutorialdesktop.GetComponent<SpriteRenderer>().enabled = !setting.activeSelf;
        }
    }
    /// <summary>
    /// Steps from pen n to pen n - 1 by swapping which cote object is active; on cote1 no branch
    /// matches and only the sound plays.
    /// </summary>
    public void clickLeftButton()
    {
        GameController.gamecl.callchangeground_sound();
        if (GameController.gamecl.cote3.activeSelf)
        {
            GameController.gamecl.cote3.SetActive(false);
            GameController.gamecl.cote2.SetActive(true);
        }
        else if (GameController.gamecl.cote2.activeSelf)
        {
            GameController.gamecl.cote2.SetActive(false);
            GameController.gamecl.cote1.SetActive(true);
        }
        else if (GameController.gamecl.cote4.activeSelf)
        {
            GameController.gamecl.cote4.SetActive(false);
            GameController.gamecl.cote3.SetActive(true);
        }
        else if (GameController.gamecl.cote5.activeSelf)
        {
            GameController.gamecl.cote5.SetActive(false);
            GameController.gamecl.cote4.SetActive(true);
        }
        else if (GameController.gamecl.cote6.activeSelf)
        {
            GameController.gamecl.cote6.SetActive(false);
            GameController.gamecl.cote5.SetActive(true);
        }
    }

    /// <summary>
    /// Child 5 gets the name: levels 1 to 5 show as "SHEEP LV n", higher levels use the saved
    /// "country" + lv string. Child 6 gets the rate; the cast applies to the power before the
    /// integer division, so lv 3 gives 8 / 2 = 4.
    /// </summary>
    public void newPet(int lv)
    {
        Congrate();
        congrate.transform.GetChild(5).gameObject.GetComponent<Text>().text = lv <= 5 ? "SHEEP LV " + lv : PlayerPrefs.GetString("country" + lv) + " SHEEP";
        congrate.transform.GetChild(6).gameObject.GetComponent<Text>().text = "Realease " + (long)Mathf.Pow(2, lv) / 2 + " coin/s";
    }

    /// <summary>
    /// Mirrors clickLeftButton in the direction of cote6. The first move off cote1 saves
    /// "rightclick" and destroys the hint hand for good.
    /// </summary>
    public void clickRightButton()
    {
        GameController.gamecl.callchangeground_sound();
        if (GameController.gamecl.cote1.activeSelf)
        {
            if (!PlayerPrefs.HasKey("rightclick"))
            {
                PlayerPrefs.SetInt("rightclick", 0);
                Destroy(nextcotehand);
            }
            GameController.gamecl.cote1.SetActive(false);
            GameController.gamecl.cote2.SetActive(true);
        }
        else if (GameController.gamecl.cote2.activeSelf)
        {

            GameController.gamecl.cote2.SetActive(false);
            GameController.gamecl.cote3.SetActive(true);
        }
        else if (GameController.gamecl.cote3.activeSelf)
        {
            GameController.gamecl.cote3.SetActive(false);
            GameController.gamecl.cote4.SetActive(true);
        }
        else if (GameController.gamecl.cote4.activeSelf)
        {
            GameController.gamecl.cote4.SetActive(false);
            GameController.gamecl.cote5.SetActive(true);
        }
        else if (GameController.gamecl.cote5.activeSelf)
        {
            GameController.gamecl.cote5.SetActive(false);
            GameController.gamecl.cote6.SetActive(true);
        }
    }
   public static bool isgetpicture = false;
    public void ShareScreenshot()
    {
        isProcessing = true;
        isProcessing = false;
    }

    /// <summary>
    /// Counting the presses keeps Start from scheduling the prompt again on later launches.
    /// </summary>
    public void Rating()
    {
        PlayerPrefs.SetInt("rating", PlayerPrefs.GetInt("rating") + 1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.pellerex.sheepevolution");
        rating.SetActive(false);
    }
    /// <summary>
    /// This handler and the ones after it only open an external page through Application.OpenURL.
    /// </summary>
    public void Spjumpgame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.pellerex.spiderjump");
    }
    public void FatHerogame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.pellerex.fatherosmash");
    }

    public void Fantasygame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.pellerex.fantasyfight");
    }
    public void Shootmegame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.pellerex.slybird");
    }

    public void Fbcomunities()
    {
        Application.OpenURL("https://www.facebook.com/pages/Sheep-Evolution/000000000000000");
    }

    public void googleplus()
    {
        Application.OpenURL("https://plus.google.com/u/2/communities/000000000000000000000");
    }

    public void twitter()
    {
        Application.OpenURL("https://twitter.com/obuuttechnology");
    }
    /// <summary>
    /// Does nothing while isProcessing is true; otherwise it calls ButtonShare on the first
    /// screenshot component found, so one must exist in the scene.
    /// </summary>
    public void ShareFacebookBTN()
    {
        GameController.gamecl.callclick_sound();
        if (!isProcessing)
        {
            FindObjectsOfType<screenshot>()[0].ButtonShare();
        }
    }
}
