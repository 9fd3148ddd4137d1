/*
 * Pops up a coin or diamond reward that shows its amount, rises after 0.2 seconds and is destroyed
 * after 1 second, crediting the amount when it goes.
 */
using UnityEngine;

public class Egg : MonoBehaviour
{
	public static bool refresh;

	public long money;
	bool flyup;
	void Start ()
	{
		// Callers set money right after Instantiate, before Start runs, so the label shows the
		// value they set.
		Invoke ("callup", 0.2f);
		Destroy (gameObject, 1f);
		GetComponentInChildren<MeshRenderer> ().sortingLayerName = "Money";
		GetComponentInChildren<TextMesh> ().text = Parse.Tostring(money);
	}
	void callup(){
		flyup = true;

	}
	void OnDestroy(){
		// Only an object named "Diamond(Clone)" adds to gems, with money cast to int. Every other
		// object adds to coins. Both set refresh.
		if (this.gameObject.name == "Diamond(Clone)") {
			GameController.gamecl.gem +=(int)money;
			refresh = true;
		} else {
			GameController.gamecl.coin +=money;
			refresh = true;
		}
		
	}
	// Update is called once per frame
	void Update ()
	{
		if (flyup) {
			transform.position += Vector3.up * Time.deltaTime*3;
		}
	}
}
