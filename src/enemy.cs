/*
 * Clicking this object spawns itemdrop worth 50 coins; any overlapping object tagged "2" is
 * destroyed and lowers GameController.currentPet.
 */
using UnityEngine;

public class enemy : MonoBehaviour {
    public GameObject itemdrop;
    void OnMouseDown()
    {
        GameObject moneynum = Instantiate(itemdrop, transform.position, Quaternion.identity) as GameObject;
        moneynum.GetComponent<Egg>().money = 50;
    }

    void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "2")
        {
            GameController.currentPet--;
            Destroy(coll.gameObject);
        }
    }
}
