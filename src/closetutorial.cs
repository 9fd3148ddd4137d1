using UnityEngine;

public class closetutorial : MonoBehaviour {

    public static bool endtutorial;

	// Update is called once per frame
	void Update () {
        // Both checks run each frame; overlay stays while tutorial mode is active.
        if (PlayerPrefs.HasKey("tutorial") && !GameController.isTutorialmode)
        {
            // Destroys the whole object, so this check never runs again.
            Destroy(gameObject);
        }
	}
}
