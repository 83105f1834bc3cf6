using UnityEngine;

/// <summary>
/// The loading screen on the way out of a race: it loads the level that the pause menu named.
/// </summary>
public class Loading1 : MonoBehaviour {
	public static string levelName;

	void Start () {
		Application.LoadLevel(levelName);
	}
}
