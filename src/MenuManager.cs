using UnityEngine;

/// <summary>
/// The main menu's state that the pause menu resets on its way home.
/// </summary>
public class MenuManager : MonoBehaviour {
	public static bool disableClick;
	public static int level;
}
