using UnityEngine;

/// <summary>
/// Holds the sound sources; Sound_Button's AudioSource plays the button sound.
/// </summary>
public class Sounds_Script : MonoBehaviour {
	public static Sounds_Script myScript;
	public GameObject Sound_Button;

	void Awake () {
		myScript = this;
	}
}
