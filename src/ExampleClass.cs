/*
 * Writes "pause" or "resume" to the Unity log when the application pauses or resumes.
 */
using UnityEngine;

/// <summary>
/// Example class.
/// </summary>
public class ExampleClass : MonoBehaviour {

	public bool paused;

	void OnApplicationPause(bool pauseStatus) {
		if(pauseStatus) Debug.Log("pause");
		else Debug.Log("resume");
	}

	void OnGUI () {
	}

}
