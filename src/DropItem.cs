using UnityEngine;

public class DropItem : MonoBehaviour
{
	public GameObject[] ItemDroplist;
	// Use this for initialization
	void Start ()
	{
		// The first drop comes after 3 s, then one every 6 s.
		InvokeRepeating ("CallDropItem",3,6);
	}

	// Update is called once per frame
	void Update ()
	{
	}
	void CallDropItem(){
		GameObject egg =Instantiate (ItemDroplist [0], transform.position, Quaternion.identity) as GameObject;
		// The object's tag must parse as an integer, or int.Parse throws; tag "3" gives 30.
		egg.GetComponent<Egg> ().money = int.Parse (gameObject.tag) * 10;
	}

}
