using UnityEngine;

/// <summary>
/// truckblast is set when the truck blows up.
/// </summary>
public class Drag2 : MonoBehaviour {
	public static bool truckblast;
}
