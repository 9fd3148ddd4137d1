/*
 * Puts a particle system on a sorting layer chosen by object name ("exp_shit" goes to Money, all
 * others to FrontAll), and destroys congrate-named objects once the close flag is raised, clearing
 * it.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParticleLayer : MonoBehaviour
{
	public string layername = "Money";

	// Use this for initialization
	void Start ()
	{
		if (gameObject.name == "exp_shit") {
			this.GetComponent<ParticleSystem> ().renderer.sortingLayerName = "Money";
		} else {
			this.GetComponent<ParticleSystem> ().renderer.sortingLayerName = "FrontAll";
		}
	}

	
	// Update is called once per frame
	void Update ()
	{
		if (this.gameObject.name.Contains ("congrate")) {
			if (UIcontroller.isclose_congrabtn) {
				UIcontroller.isclose_congrabtn = false;
				Destroy (gameObject);
			}
		}
	
	}
}
