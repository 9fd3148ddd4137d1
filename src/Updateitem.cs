/*
 * Every frame, refreshes one upgrade panel's price labels and enables or disables its purchase
 * buttons; the item field picks which panel. Upgrade levels are read from the PlayerPrefs keys
 * "item2", "tony" and "mark", and balances come from GameController.gamecl. Buttons and texts are
 * found by fixed child index under this transform, so the panel hierarchy must keep that order. A
 * static flag raised in Awake during tutorial mode locks the buttons of every item 3 and item 4
 * panel. The item 1 panel instead shows a remaining time built from a second count stored under
 * "item1house".
 */
using UnityEngine;
using UnityEngine.UI;

public class Updateitem : MonoBehaviour
{
    /// <summary>
    /// Selects the branch of Update: 1, 2, 3 or 4; any other value makes Update do nothing.
    /// </summary>
    public int item;

    private int lvitem;

    public string[] notetext;

    /// <summary>
    /// Sprite placed on the childobject markers for each item2 level reached.
    /// </summary>
    public Sprite enable;

    public Sprite disable;

    /// <summary>
    /// Labels for the next coin price, the next gem price and an item-specific note; the item 1
    /// branch never touches them.
    /// </summary>
    public Text coin;

    public Text gem;

    public Text note;

    /// <summary>
    /// Level markers for item 2. Entries 0 up to min(level, 5) - 1 are lit, so the array needs at
    /// least that many entries.
    /// </summary>
    public Image[] childobject;

    /// <summary>
    /// Static, so it is shared by every Updateitem. This file only ever sets it to true, and only
    /// the item 3 and 4 branches read it.
    /// </summary>
    public static bool isdisableme;

    private void Awake()
    {
        // Awake on any panel other than item 2 in tutorial mode is enough to lock the item 3 and 4
        // panels, whatever order the panels wake in.
        if (GameController.isTutorialmode && this.item != 2)
        {
            Updateitem.isdisableme = true;
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
        // Item 2: the stored level decides the next price. Each step multiplies the coin price by
        // ten and adds five gems: 5K/10, 50K/15, 500K/20, 5M/25.
        if (this.item == 2)
        {
            // With no saved key, labels and buttons keep their current state, and the marker loop
            // ends at once because GetInt falls back to 0.
            if (PlayerPrefs.HasKey("item2"))
            {
                // Child 10 is gated on coins and child 11 on gems. At level 1 a balance of 4999
                // coins disables child 10.
                if (PlayerPrefs.GetInt("item2") == 1)
                {
                    this.coin.text = "5K";
                    this.gem.text = "10";
                    if (GameController.gamecl.coin < 5000L)
                    {
                        this.transform.GetChild(10).GetComponent<Button>().interactable = false;
                    }
                    else
                    {
                        this.transform.GetChild(10).GetComponent<Button>().interactable = true;
                    }
                    if (GameController.gamecl.gem < 10)
                    {
                        this.transform.GetChild(11).GetComponent<Button>().interactable = false;
                    }
                    else
                    {
                        this.transform.GetChild(11).GetComponent<Button>().interactable = true;
                    }
                }
                else if (PlayerPrefs.GetInt("item2") == 2)
                {
                    this.coin.text = "50K";
                    this.gem.text = "15";
                    if (GameController.gamecl.coin < 50000L)
                    {
                        this.transform.GetChild(10).GetComponent<Button>().interactable = false;
                    }
                    else
                    {
                        this.transform.GetChild(10).GetComponent<Button>().interactable = true;
                    }
                    if (GameController.gamecl.gem < 15)
                    {
                        this.transform.GetChild(11).GetComponent<Button>().interactable = false;
                    }
                    else
                    {
                        this.transform.GetChild(11).GetComponent<Button>().interactable = true;
                    }
                }
                else if (PlayerPrefs.GetInt("item2") == 3)
                {
                    // Here the buttons are set before the labels, unlike in the other levels;
                    // nothing reads the labels in between, so the order has no effect.
                    if (GameController.gamecl.coin < 500000L)
                    {
                        this.transform.GetChild(10).GetComponent<Button>().interactable = false;
                    }
                    else
                    {
                        this.transform.GetChild(10).GetComponent<Button>().interactable = true;
                    }
                    if (GameController.gamecl.gem < 20)
                    {
                        this.transform.GetChild(11).GetComponent<Button>().interactable = false;
                    }
                    else
                    {
                        this.transform.GetChild(11).GetComponent<Button>().interactable = true;
                    }
                    this.coin.text = "500K";
                    this.gem.text = "20";
                }
                else if (PlayerPrefs.GetInt("item2") == 4)
                {
                    this.coin.text = "5M";
                    this.gem.text = "25";
                    if (GameController.gamecl.coin < 5000000L)
                    {
                        this.transform.GetChild(10).GetComponent<Button>().interactable = false;
                    }
                    else
                    {
                        this.transform.GetChild(10).GetComponent<Button>().interactable = true;
                    }
                    if (GameController.gamecl.gem < 25)
                    {
                        this.transform.GetChild(11).GetComponent<Button>().interactable = false;
                    }
                    else
                    {
                        this.transform.GetChild(11).GetComponent<Button>().interactable = true;
                    }
                }
                else if (PlayerPrefs.GetInt("item2") == 5)
                {
                    // Level 5 is the top: prices are blanked and tinted green, and both buttons
                    // are disabled whatever the balance.
                    this.coin.text = string.Empty;
                    this.gem.text = string.Empty;
                    this.coin.color = Color.green;
                    this.gem.color = Color.green;
                    this.transform.GetChild(10).GetComponent<Button>().interactable = false;
                    this.transform.GetChild(11).GetComponent<Button>().interactable = false;
                }
            }
            // Lights marker sprites up to the stored level, capped at five. For level 3, markers
            // 0, 1 and 2 get the enable sprite.
            int lit = 0;
            while (true)
            {
                if (lit >= PlayerPrefs.GetInt("item2"))
                {
                    return;
                }
                if (lit >= 5)
                {
                    return;
                }
                // Written on every pass with the same value: level 1 shows "7s" and level 5 shows
                // "3s". At level 0 the loop never runs, so the note keeps its previous text.
                this.note.text = (8 - PlayerPrefs.GetInt("item2")) + "s";
                this.childobject[lit].sprite = this.enable;
                lit++;
            }
        }
        else if (this.item == 1)
        {
            // The item 1 button stays locked until item 2 has any saved level.
            if (!PlayerPrefs.HasKey("item2"))
            {
                this.transform.GetChild(5).GetComponent<Button>().interactable = false;
            }
            // Once "isdoublecoin" exists, the button stays disabled and child 6 reads "Infinity",
            // whatever the gem count.
            if (PlayerPrefs.HasKey("isdoublecoin"))
            {
                this.transform.GetChild(5).GetComponent<Button>().interactable = false;
                this.transform.GetChild(6).GetComponent<Text>().text = "Infinity";
            }
            else
            {
                // Otherwise the button needs 5 gems and a saved item2 key. With enough gems but no
                // key, neither branch runs, so the earlier check leaves it disabled.
                if (GameController.gamecl.gem < 5)
                {
                    this.transform.GetChild(5).GetComponent<Button>().interactable = false;
                }
                else if (PlayerPrefs.HasKey("item2"))
                {
                    this.transform.GetChild(5).GetComponent<Button>().interactable = true;
                }
                // The timer text is cleared every frame and refilled only when "item1house" holds
                // a positive second count.
                this.transform.GetChild(6).GetComponent<Text>().text = string.Empty;
                if (PlayerPrefs.HasKey("item1house") && PlayerPrefs.GetInt("item1house") > 0)
                {
                    int seconds = PlayerPrefs.GetInt("item1house");
                    // Splits the seconds into hours, minutes and seconds with no zero padding:
                    // 3725 gives 3725/3600 = 1, 125/60 = 2 and 3725%60 = 5, so the text is "Time:
                    // 1h2m5s".
                    this.transform.GetChild(6).GetComponent<Text>().text = string.Concat(new object[] { "Time: ", seconds / 3600, "h", seconds % 3600 / 60, "m", seconds % 60, "s" });
                }
            }
        }
        else if (this.item == 3)
        {
            // Item 3: the tutorial lock comes before any level check. Child 4 is gated on coins
            // and child 5 on gems.
            if (Updateitem.isdisableme)
            {
                this.transform.GetChild(4).GetComponent<Button>().interactable = false;
                this.transform.GetChild(5).GetComponent<Button>().interactable = false;
            }
            else if (PlayerPrefs.GetInt("tony") == 0)
            {
                this.coin.text = "500";
                this.gem.text = "5";
                this.note.text = "2";
                if (GameController.gamecl.coin < 500L)
                {
                    this.transform.GetChild(4).GetComponent<Button>().interactable = false;
                }
                else
                {
                    this.transform.GetChild(4).GetComponent<Button>().interactable = true;
                }
                if (GameController.gamecl.gem < 5)
                {
                    this.transform.GetChild(5).GetComponent<Button>().interactable = false;
                }
                else
                {
                    this.transform.GetChild(5).GetComponent<Button>().interactable = true;
                }
            }
            else if (PlayerPrefs.GetInt("tony") == 1)
            {
                this.coin.text = "5K";
                this.gem.text = "10";
                this.note.text = "4";
                if (GameController.gamecl.coin < 5000L)
                {
                    this.transform.GetChild(4).GetComponent<Button>().interactable = false;
                }
                else
                {
                    this.transform.GetChild(4).GetComponent<Button>().interactable = true;
                }
                if (GameController.gamecl.gem < 10)
                {
                    this.transform.GetChild(5).GetComponent<Button>().interactable = false;
                }
                else
                {
                    this.transform.GetChild(5).GetComponent<Button>().interactable = true;
                }
            }
            else if (PlayerPrefs.GetInt("tony") == 2)
            {
                this.coin.text = "50K";
                this.gem.text = "15";
                this.note.text = "6";
                if (GameController.gamecl.coin < 50000L)
                {
                    this.transform.GetChild(4).GetComponent<Button>().interactable = false;
                }
                else
                {
                    this.transform.GetChild(4).GetComponent<Button>().interactable = true;
                }
                if (GameController.gamecl.gem < 15)
                {
                    this.transform.GetChild(5).GetComponent<Button>().interactable = false;
                }
                else
                {
                    this.transform.GetChild(5).GetComponent<Button>().interactable = true;
                }
            }
            else if (PlayerPrefs.GetInt("tony") == 3)
            {
                this.coin.text = "500K";
                this.gem.text = "20";
                this.note.text = "8";
                if (GameController.gamecl.coin < 500000L)
                {
                    this.transform.GetChild(4).GetComponent<Button>().interactable = false;
                }
                else
                {
                    this.transform.GetChild(4).GetComponent<Button>().interactable = true;
                }
                if (GameController.gamecl.gem < 20)
                {
                    this.transform.GetChild(5).GetComponent<Button>().interactable = false;
                }
                else
                {
                    this.transform.GetChild(5).GetComponent<Button>().interactable = true;
                }
            }
            else if (PlayerPrefs.GetInt("tony") == 4)
            {
                this.coin.text = "5M";
                this.gem.text = "25";
                this.note.text = "10";
                if (GameController.gamecl.coin < 5000000L)
                {
                    this.transform.GetChild(4).GetComponent<Button>().interactable = false;
                }
                else
                {
                    this.transform.GetChild(4).GetComponent<Button>().interactable = true;
                }
                if (GameController.gamecl.gem < 25)
                {
                    this.transform.GetChild(5).GetComponent<Button>().interactable = false;
                }
                else
                {
                    this.transform.GetChild(5).GetComponent<Button>().interactable = true;
                }
            }
            else if (PlayerPrefs.GetInt("tony") == 5)
            {
                // Top level: prices are blanked, the note stays at "10" and both buttons are
                // disabled.
                this.coin.text = string.Empty;
                this.gem.text = string.Empty;
                this.note.text = "10";
                this.transform.GetChild(4).GetComponent<Button>().interactable = false;
                this.transform.GetChild(5).GetComponent<Button>().interactable = false;
            }
        }
        else if (this.item == 4)
        {
            // Item 4 repeats the item 3 scheme on the "mark" key, with child 6 gated on coins and
            // child 7 on gems.
            if (Updateitem.isdisableme)
            {
                this.transform.GetChild(6).GetComponent<Button>().interactable = false;
                this.transform.GetChild(7).GetComponent<Button>().interactable = false;
            }
            else if (PlayerPrefs.GetInt("mark") == 0)
            {
                this.coin.text = "500";
                this.gem.text = "5";
                this.note.text = "2";
                if (GameController.gamecl.coin < 500L)
                {
                    this.transform.GetChild(6).GetComponent<Button>().interactable = false;
                }
                else
                {
                    this.transform.GetChild(6).GetComponent<Button>().interactable = true;
                }
                if (GameController.gamecl.gem < 5)
                {
                    this.transform.GetChild(7).GetComponent<Button>().interactable = false;
                }
                else
                {
                    this.transform.GetChild(7).GetComponent<Button>().interactable = true;
                }
            }
            else if (PlayerPrefs.GetInt("mark") == 1)
            {
                this.coin.text = "5K";
                this.gem.text = "10";
                this.note.text = "4";
                if (GameController.gamecl.coin < 5000L)
                {
                    this.transform.GetChild(6).GetComponent<Button>().interactable = false;
                }
                else
                {
                    this.transform.GetChild(6).GetComponent<Button>().interactable = true;
                }
                if (GameController.gamecl.gem < 10)
                {
                    this.transform.GetChild(7).GetComponent<Button>().interactable = false;
                }
                else
                {
                    this.transform.GetChild(7).GetComponent<Button>().interactable = true;
                }
            }
            else if (PlayerPrefs.GetInt("mark") == 2)
            {
                this.coin.text = "50K";
                this.gem.text = "15";
                this.note.text = "6";
                if (GameController.gamecl.coin < 50000L)
                {
                    this.transform.GetChild(6).GetComponent<Button>().interactable = false;
                }
                else
                {
                    this.transform.GetChild(6).GetComponent<Button>().interactable = true;
                }
                if (GameController.gamecl.gem < 15)
                {
                    this.transform.GetChild(7).GetComponent<Button>().interactable = false;
                }
                else
                {
                    this.transform.GetChild(7).GetComponent<Button>().interactable = true;
                }
            }
            else if (PlayerPrefs.GetInt("mark") == 3)
            {
                this.coin.text = "500K";
                this.gem.text = "20";
                this.note.text = "8";
                if (GameController.gamecl.coin < 500000L)
                {
                    this.transform.GetChild(6).GetComponent<Button>().interactable = false;
                }
                else
                {
                    this.transform.GetChild(6).GetComponent<Button>().interactable = true;
                }
                if (GameController.gamecl.gem < 20)
                {
                    this.transform.GetChild(7).GetComponent<Button>().interactable = false;
                }
                else
                {
                    this.transform.GetChild(7).GetComponent<Button>().interactable = true;
                }
            }
            else if (PlayerPrefs.GetInt("mark") == 4)
            {
                // The last buyable step costs 5M coins or 25 gems. A balance of exactly 5000000 is
                // enough, because the check is strictly less-than.
                this.coin.text = "5M";
                this.gem.text = "25";
                this.note.text = "10";
                if (GameController.gamecl.coin < 5000000L)
                {
                    this.transform.GetChild(6).GetComponent<Button>().interactable = false;
                }
                else
                {
                    this.transform.GetChild(6).GetComponent<Button>().interactable = true;
                }
                if (GameController.gamecl.gem < 25)
                {
                    this.transform.GetChild(7).GetComponent<Button>().interactable = false;
                }
                else
                {
                    this.transform.GetChild(7).GetComponent<Button>().interactable = true;
                }
            }
            else if (PlayerPrefs.GetInt("mark") == 5)
            {
                // Top level: both buttons are disabled regardless of balance, and the prices are
                // blanked without the green tint item 2 uses.
                this.coin.text = string.Empty;
                this.gem.text = string.Empty;
                this.note.text = "10";
                this.transform.GetChild(6).GetComponent<Button>().interactable = false;
                this.transform.GetChild(7).GetComponent<Button>().interactable = false;
            }
        }
    }
}
