using UnityEngine;

/// <summary>
/// The triggers along the road: startnow1 to startnow6 let their obstacles move on.
/// </summary>
public class moveCarNow : MonoBehaviour {
	public static bool startnow1;
	public static bool startnow2;
	public static bool startnow3;
	public static bool startnow4;
	public static bool startnow5;
	public static bool startnow6;
}
