using UnityEngine;

/// <summary>
/// The sound setting: mute1 is true while the game is muted.
/// </summary>
public class mute : MonoBehaviour {
	public static bool mute1;
}
