/*
 * Captures the current screen into a texture when the share button is pressed, and keeps the
 * button disabled until the capture coroutine finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class screenshot : MonoBehaviour 
{
	private bool isProcessing;// Check to see if the the screenshoot is being taken.

	public Button sharebtn;
    public string mensaje = "join with us!";

	public void ButtonShare()
	{
		sharebtn.interactable = false;
		if(isProcessing==false)
		StartCoroutine(ShareScreenshot());
	}


	public IEnumerator ShareScreenshot()
	{
		isProcessing = true;

		// ReadPixels must run after rendering completes, so the capture waits for the end of the
		// frame.
		yield return new WaitForEndOfFrame ();
		Texture2D screenTexture = new Texture2D (Screen.width, Screen.height, TextureFormat.RGB24, true);
		screenTexture.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
		screenTexture.Apply ();
		Destroy (screenTexture);

		isProcessing = false;


		sharebtn.interactable = true;
	}
}
