/*
 * Each frame shows GameController.gamecl.cps, formatted by Parse.Tostring, followed by coin/s.
 */
using UnityEngine;
using UnityEngine.UI;
public class ui : MonoBehaviour {
	Text _text;
	void Start () {
		_text = GetComponent<Text> (); 
	}
	
	void Update () { 
		_text.text = Parse.Tostring(GameController.gamecl.cps) + " coin/s";
	}
}
