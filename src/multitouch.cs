using UnityEngine;

/// <summary>
/// Sits on the touch controls; controls is that object, hidden while paused or after the race.
/// </summary>
public class multitouch : MonoBehaviour {
	public static GameObject controls;

	void Awake () {
		controls = gameObject;
	}
}
