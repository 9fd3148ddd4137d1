/*
 * Moves one pet around a fixed area: it picks a random target, runs there with the Spine "Run"
 * animation and then idles. While walking it plays "Dii" roughly every two seconds and spawns a
 * coin object worth twice its rate. Drag and GameController state are read through statics, and
 * the Walk coroutine is restarted every frame, doing one step per call.
 */
using UnityEngine;
using System.Collections;
using Spine.Unity;

public class WalkRandom : MonoBehaviour
{
    public int lv;
    public string name;
    public float coinpersecond;
    public float[] scale;
    Vector2 gotopos;
    bool isclickme;
    bool isIdle;
    SkeletonAnimation spinechild;
    public GameObject coin_obj;
    bool dropmoney;
    bool lockread;

    /// <summary>
    /// The rate is 2^lv / 2, doubled when "isdoublecoin" exists or "item1house" is above 0. Level 4
    /// earns 8, or 16 when doubled; level 0 earns nothing.
    /// </summary>
    public void caculate()
    {
        if (lv == 0)
        {
            coinpersecond = 0;
        }
        else if (PlayerPrefs.HasKey("isdoublecoin") || PlayerPrefs.GetInt("item1house") > 0)
        {
            coinpersecond = Mathf.Pow(2, lv) / 2 * 2;// cac nguyen thua so 2
        }
        else
        {
            coinpersecond = Mathf.Pow(2, lv) / 2;
        }
    }
    void coinflysound()
    {
    }
    void Start()
    {
        if (lv == 1)
        {
            name = "cuu1";
        }
        else if (lv == 2)
        {
            name = "cuu2";
        }
        else if (lv == 3)
        {
            name = "cuu3";
        }
        else if (lv == 4)
        {
            name = "cuu4";
        }
        else if (lv == 5)
        {
            name = "cuu5";
        }
        else if (lv > 5)
        {
            name = PlayerPrefs.GetString("country" + lv);
        }
        // Reset rebuilds the skeleton with initialSkinName, so the skin is set first. gotopos
        // starts at the current position so that the first Update picks a target.
        spinechild = gameObject.GetComponentInChildren<SkeletonAnimation>();
        spinechild.initialSkinName = name;
        spinechild.Reset();
        gotopos = transform.position;
    }

    void OnEnable()
    {
        // Objects not tagged "enemy" cancel any pending Dropmoney before a new one is scheduled 1
        // to 3 s out.
        if (gameObject.tag != "enemy")
        {
            CancelInvoke("Dropmoney");
        }
        Invoke("Dropmoney", Random.Range(1.0f, 3.0f));
    }
    void Dropmoney()
    {    
            dropmoney = true;
    }
    void EndDropmoney()
    {
        lockread = false;
        dropmoney = false;
    }

    void KeepGoing()
    {
        isIdle = false;
    }
    void Update()
    {
        // In tutorial mode every pet except level 2 idles and disables this component, so it stops
        // updating until it is enabled again.
        if (GameController.isTutorialmode && lv != 2)
        {
            spinechild.loop = true;
            spinechild.AnimationName = "Idle";
            gameObject.GetComponent<WalkRandom>().enabled = false;
            return;
        }
        // Arrival uses exact equality, which works because MoveTowards lands exactly on the target
        // once the target is within one step. The shared Drag.findAnotherway flag is cleared by
        // the first non-idle pet that sees it.
        if (Drag.findAnotherway
            || (transform.position.x == gotopos.x && transform.position.y == gotopos.y))
        {
            if (!isIdle)
            {
                isIdle = true;
                Drag.findAnotherway = false;
                // isIdle stops another target from being picked for 2 to 4 s; movement itself does
                // not wait for it. The target's x is in -2.5..2.5 and y in -2..3, and the sign of
                // the x scale turns the pet toward it, so scale needs at least lv entries.
                Invoke("KeepGoing", Random.Range(2.0f, 4.0f));
                gotopos = new Vector2(Random.Range(-2.5f, 2.5f), Random.Range(-2.0f, 3.0f));
                if (gotopos.x > transform.position.x)
                {
                    transform.localScale = new Vector3(scale[lv - 1], scale[lv - 1], 1);
                }
                else
                {
                    transform.localScale = new Vector3(-scale[lv - 1], scale[lv - 1], 1);
                }
            }
        }

        // Holding the mouse down on the pet freezes it in place.
        if (
            !isclickme && (transform.position.x != gotopos.x
            || transform.position.y != gotopos.y)
            )
        {
            StartCoroutine(Walk());
        }
        else
        {
            if (spinechild.AnimationName != "Idle" && !dropmoney)
            {
                spinechild.loop = true;
                spinechild.AnimationName = "Idle";
            }
        }
    }
    void OnMouseDown()
    {
        isclickme = true;
    }
    void OnMouseUp()
    {
        isclickme = false;
    }
    /// <summary>
    /// Called once per frame: the first call switches to "Run" and later calls move 0.8 units per
    /// second. During a drop, lockread lets only one call play "Dii", end the drop after 0.6 s and
    /// book the next in about 2 s. After 1 s that call spawns the coin behind the pet, offset 0.8
    /// units times the x scale to the left and 0.4 down, worth coinpersecond times 2 (8 at level 3
    /// without doubling).
    /// </summary>
    IEnumerator Walk()
    {
        if (spinechild.AnimationName != "Run" && !dropmoney)
        {
            spinechild.loop = true;
            spinechild.AnimationName = "Run";
        }
        else if (!dropmoney)
        {
            transform.position = Vector2.MoveTowards(transform.position, gotopos, Time.deltaTime * 0.8f);
        }
        else if (spinechild.AnimationName != "Dii" && dropmoney && !lockread)
        {
            spinechild.loop = false;
            lockread = true;
            spinechild.AnimationName = "Dii";
            Invoke("EndDropmoney", 0.6f);
            Invoke("Dropmoney", Random.Range(1.9f, 2.1f));
            yield return new WaitForSeconds(1.0f);
            GameObject moneynum = Instantiate(coin_obj, transform.position + Vector3.left * 0.8f * gameObject.transform.localScale.x + Vector3.down * 0.4f, Quaternion.identity) as GameObject;
            moneynum.GetComponent<Egg>().money = (long)(coinpersecond * 2);
            moneynum.transform.parent = transform.parent;
        }
    }
}
