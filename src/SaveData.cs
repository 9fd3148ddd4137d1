/*
 * Persists the farm's state in PlayerPrefs and restores it into GameController.gamecl at startup.
 * Awake runs Initialization and then Loaddata. Initialization writes missing defaults, assigns the
 * country list to numbered slots and fills the purchase list. Loaddata reads the balances and
 * rebuilds pets from stored per-level counts. Savedata writes the same values back on quit and on
 * pause unless tutorial mode is on, and leaving the app schedules a local notification whose delay
 * and text come from the "tony" and "mark" levels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;

public class SaveData : MonoBehaviour {

    /// <summary>
    /// Points at whichever instance last ran Awake.
    /// </summary>
    public static SaveData savedata;

    public List<Sprite> texture;
    /// <summary>
    /// Filled in the Inspector and emptied by Initialization as names are matched to, or placed in,
    /// slots.
    /// </summary>
    public List<string> country;
    /// <summary>
    /// Receives a full copy of country before Initialization removes entries, so it still lists
    /// every country afterwards.
    /// </summary>
    public List<string> savecountry;
    public int[] price;

    public static int[] petnum;

    private void Awake() {
        for (int i = 0; i < country.Count; i++) {
                savecountry.Add(country[i]);  
            }
        
        // Initialization must precede Loaddata: Loaddata reads keys such as "maxlv" that
        // Initialization writes only when missing, and on a fresh install GetInt would give 0
        // there instead of 3.
        savedata = this;
        Initialization();
        Loaddata();

     

    }

    void Start() {
        // Clears reminders scheduled by an earlier pause or quit once the game is running again.
        CancelPush();


    }

   

    void OnApplicationQuit() {
        Debug.Log("QUIT GAME");
        Savedata();
        // Editor sessions only save; the reminder is scheduled on device builds.
        if (!Application.isEditor)
        {
            PushNotification();
        }


    }

    void OnApplicationPause(bool ispause)
    {
        // Pausing saves and schedules a reminder; resuming cancels every pending local
        // notification.
        if (ispause)
        {
            Savedata();
            PushNotification();
        }
        else
        {
            CancelPush();
        }
    }

    void CancelPush()
    {
        AndroidNotificationManager.instance.CancelAllLocalNotifications();
   

    }

    //init data
    public void Initialization() {
        // A missing "sheepv1" marker wipes every PlayerPrefs key before the marker is set, so such
        // prefs restart from the defaults below.
        if (!PlayerPrefs.HasKey("sheepv1")) {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("sheepv1", 1);
        }
        // Slots rise from 6. A stored slot drops its name from the list, and an empty slot takes a
        // random remaining name. The loop ends at the first unstored slot once the list is empty.
        // Example: list [A, B, C] with only country6 = B: slot 6 drops B, slots 7 and 8 get A and
        // C in random order, and slot 9 ends it.
        int slot = 6;
        while (PlayerPrefs.HasKey("country" + slot) || country.Count > 0)
        {
            if (PlayerPrefs.HasKey("country" + slot))
            {
                for (int a = 0; a < country.Count; a++)
                {
                    // Only the first match goes; a stored name not in the list removes nothing and
                    // the slot still advances.
                    if (PlayerPrefs.GetString("country" + slot) == country[a])
                    {
                        country.Remove(country[a]);
                        break;
                    }
                }
            }
            else
            {
                int ran = UnityEngine.Random.Range(0, country.Count);
                PlayerPrefs.SetString("country" + slot, country[ran]);
                country.RemoveAt(ran);
            }
            slot++;
        }
        slot = 6;
        // Each default is written only when its key is missing, so existing progress survives: 10
        // gems, levels of 0 for "tony" and "mark", max level 3, empty barns.
        if (!PlayerPrefs.HasKey("gem"))
        {
            PlayerPrefs.SetInt("gem", 10);

        }
        if (!PlayerPrefs.HasKey("tony"))
        {
            PlayerPrefs.SetInt("tony", 0);
        }
        if (!PlayerPrefs.HasKey("mark"))
        {
            PlayerPrefs.SetInt("mark", 0);
        }
        if (!PlayerPrefs.HasKey("maxlv"))
        {
            PlayerPrefs.SetInt("maxlv", 3);
        }
        if (!PlayerPrefs.HasKey("barn1"))
        {
            PlayerPrefs.SetInt("barn1", 0);

        }
        if (!PlayerPrefs.HasKey("barn2"))
        {
            PlayerPrefs.SetInt("barn2", 0);

        }
        if (!PlayerPrefs.HasKey("barn3"))
        {
            PlayerPrefs.SetInt("barn3", 0);

        }
        if (!PlayerPrefs.HasKey("barn4"))
        {
            PlayerPrefs.SetInt("barn4", 0);

        }
        if (!PlayerPrefs.HasKey("barn5"))
        {
            PlayerPrefs.SetInt("barn5", 0);

        }
        if (!PlayerPrefs.HasKey("barn6"))
        {
            PlayerPrefs.SetInt("barn6", 0);

        }

        if (!PlayerPrefs.HasKey("rating"))
        {
            PlayerPrefs.SetInt("rating", 0);

        }

        if (!PlayerPrefs.HasKey("item1house"))
        {
            PlayerPrefs.SetInt("item1house", 0);
            
        }

        //Init sheep purchase
        for (int i = 1; i <= 30; i++) {
            if (PlayerPrefs.HasKey("purchase" + i)) {
                GameController.gamecl.purchase.Add(PlayerPrefs.GetInt("purchase" + i));
            } else {
                PlayerPrefs.SetInt("purchase" + i, 0);
                GameController.gamecl.purchase.Add(0);
            }
        }
    }

    public void Savedata() {

        // Nothing is written in tutorial mode, so the last saved state stays.
        if (GameController.isTutorialmode) {
            return;
        }

        // Coins are kept as a string, since a long balance doesn't fit an int key.
        PlayerPrefs.SetString("coin", GameController.gamecl.coin.ToString());
        PlayerPrefs.SetInt("gem", GameController.gamecl.gem);
        PlayerPrefs.SetInt("barn1", GameController.gamecl.barncote1);
        PlayerPrefs.SetInt("barn2", GameController.gamecl.barncote2);
        PlayerPrefs.SetInt("barn3", GameController.gamecl.barncote3);
        PlayerPrefs.SetInt("barn4", GameController.gamecl.barncote4);
        PlayerPrefs.SetInt("barn5", GameController.gamecl.barncote5);
        PlayerPrefs.SetInt("barn6", GameController.gamecl.barncote6);
        PlayerPrefs.SetInt("maxlv", GameController.gamecl.maxlevel);

        // Counts are zeroed first so the tallies below do not add onto the previous save.
        for (int k = 0; k < 43; k++) {
            PlayerPrefs.SetInt("sheep" + k, 0);
        }

        // Each pet adds one to the key for its WalkRandom level: two level-5 pets in cote 1 and
        // one in cote 4 leave sheep5 at 3.
        foreach (GameObject cell in GameController.gamecl.listcote1) {
            int lv = cell.GetComponent<WalkRandom>().lv;
            PlayerPrefs.SetInt("sheep" + lv, PlayerPrefs.GetInt("sheep" + lv) + 1);

        }
        foreach (GameObject cell in GameController.gamecl.listcote2) {
            int lv = cell.GetComponent<WalkRandom>().lv;
            PlayerPrefs.SetInt("sheep" + lv, PlayerPrefs.GetInt("sheep" + lv) + 1);
        }
        foreach (GameObject cell in GameController.gamecl.listcote3) {
            int lv = cell.GetComponent<WalkRandom>().lv;
            PlayerPrefs.SetInt("sheep" + lv, PlayerPrefs.GetInt("sheep" + lv) + 1);
        }
        foreach (GameObject cell in GameController.gamecl.listcote4) {
            int lv = cell.GetComponent<WalkRandom>().lv;
            PlayerPrefs.SetInt("sheep" + lv, PlayerPrefs.GetInt("sheep" + lv) + 1);
        }
        foreach (GameObject cell in GameController.gamecl.listcote5) {
            int lv = cell.GetComponent<WalkRandom>().lv;
            PlayerPrefs.SetInt("sheep" + lv, PlayerPrefs.GetInt("sheep" + lv) + 1);
        }
        foreach (GameObject cell in GameController.gamecl.listcote6) {
            int lv = cell.GetComponent<WalkRandom>().lv;
            PlayerPrefs.SetInt("sheep" + lv, PlayerPrefs.GetInt("sheep" + lv) + 1);
        }

        //Save sheep purchased
        for (int i = 1; i <= 30; i++) {
            PlayerPrefs.SetInt("purchase" + i, GameController.gamecl.purchase[i - 1]);
        }

        // Seconds since local midnight, e.g. 13:30:00 gives 48600; stored with the day of year (1
        // to 366).
        int timeout = (int)(DateTime.Now - DateTime.Now.Date).TotalSeconds;
        int day = DateTime.Now.DayOfYear;


        PlayerPrefs.SetInt("timeout", timeout);
        PlayerPrefs.SetInt("dateout", day);
        Debug.Log("timeout " + timeout + "timein " + PlayerPrefs.GetInt("timeout"));


    }

    public void Loaddata() {
        // A first run writes 10000 to the key but sets the live balance to 200000, so the key value
        // only matters if the game exits before the first save.
        if (!PlayerPrefs.HasKey("coin")) {
            PlayerPrefs.SetString("coin", "10000");
            GameController.gamecl.coin = 200000;
        } else {
            GameController.gamecl.coin = long.Parse(PlayerPrefs.GetString("coin"));
        }

        GameController.gamecl.gem = PlayerPrefs.GetInt("gem");
        GameController.gamecl.barncote1 = PlayerPrefs.GetInt("barn1");
        GameController.gamecl.barncote2 = PlayerPrefs.GetInt("barn2");
        GameController.gamecl.barncote3 = PlayerPrefs.GetInt("barn3");
        GameController.gamecl.barncote4 = PlayerPrefs.GetInt("barn4");
        GameController.gamecl.barncote5 = PlayerPrefs.GetInt("barn5");
        GameController.gamecl.barncote6 = PlayerPrefs.GetInt("barn6");
        GameController.gamecl.maxlevel = PlayerPrefs.GetInt("maxlv");

        // One CreatePetNum call per stored count, for levels 1 to 42; sheep5 = 3 creates three
        // level-5 pets.
        for (int i = 1; i < 43; i++) {
            for (int u = 0; u < PlayerPrefs.GetInt("sheep" + i); u++) {
                GameController.gamecl.CreatePetNum(i);
            }
        }

    }

    void PushNotification() {
        // Checked in order: a "tony" level of 0 gives a 600 s reminder, then a "mark" level of 0
        // does. Otherwise the lower level sets the delay and message, with a coin flip on a tie.
        int timesecond = 0;
        string contentstring;
        if (PlayerPrefs.GetInt("tony") == 0) {
            timesecond = 600;
            contentstring = "No one collects coins, don't waste money!!";
        } else
            if (PlayerPrefs.GetInt("mark") == 0) {
            timesecond = 600;
            contentstring = "Help, the wolf is eating sheep!!";
        } else
                if (PlayerPrefs.GetInt("mark") < PlayerPrefs.GetInt("tony")) {
            // Two hours per level: mark = 2 gives 14400 s. That reports 8 wolves (14400 / 1800)
            // and, with integer division, (8 / 5) * 4 = 4 times cps * 10 coins.
            timesecond = PlayerPrefs.GetInt("mark") * 60 * 60 * 2;
            contentstring = "Greg beat " + (timesecond / 1800) + " wolves and collect you " + ((timesecond / 1800) / 5) * 4 * GameController.gamecl.cps * 10f + " coins.";
        } else if (PlayerPrefs.GetInt("tony") < PlayerPrefs.GetInt("mark")) {
            timesecond = PlayerPrefs.GetInt("tony") * 60 * 60 * 2;
            // Coins reported are delay times cps over 10, so tony = 1 gives 7200 * cps / 10 = 720
            // * cps.
            contentstring = "Mike collected " + Parse.Tostring(timesecond * GameController.gamecl.cps / 10f) + " coins.";
        } else {
            if (UnityEngine.Random.Range(0, 2) == 0) {
                timesecond = PlayerPrefs.GetInt("mark") * 60 * 60 * 2;
                contentstring = "Greg beat " + (timesecond / 1800) + " wolves and collect you " + ((timesecond / 1800) / 5) * 4 * GameController.gamecl.cps * 10f + " coins.";
            } else {
                timesecond = PlayerPrefs.GetInt("tony") * 60 * 60 * 2;
                contentstring = "Mike collected " + Parse.Tostring(timesecond * GameController.gamecl.cps / 10f) + " coins.";
            }
        }

        AndroidNotificationManager.instance.ScheduleLocalNotification("Sheep Evolution", contentstring, timesecond);


    }
}
