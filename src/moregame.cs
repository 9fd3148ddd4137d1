/*
 * Button handlers that open store pages for other apps in the browser; SheepEvo instead destroys
 * this object.
 */
using UnityEngine;

public class moregame : MonoBehaviour {

	public void ninjaJump(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.pellerex.spiderjump2");
	}
	public void DeadSlash(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.pellerex.deadslash");
	}
	public void SheepEvo(){
		Destroy(this.gameObject);
	}
	public void TomCat(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.pellerex.hybridpets");
	}
	
}
