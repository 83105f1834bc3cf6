using UnityEngine;

/// <summary>
/// The truck's script and the race state that the screens read. Driving and collisions are the
/// engine's physics, which report through started, carhit and levelcompletes.
/// </summary>
public class JControlledCar : MonoBehaviour {
	public static int currentlevel;
	public static float timeseconds;
	public static bool started;
	public static bool carhit;
	public static bool levelfail;
	public static bool levelcompletes;
	public static int camview = 1;
	public static Vector3 drivepos;
	public static Quaternion driverrotation;
	public static bool ispaused;
	public static bool gamepause;
	public static bool disableLoadDrag;

	public static GameObject HelpPop;
	public static GameObject pausesymbol;
	public static GameObject camsymbol;
	public static GameObject healthBar;
	public static GameObject CubeCamara;
	static GameObject pausemenu;

	void Start () {
		// A new run starts without the outcome of the last one.
		carhit = false;
		levelfail = false;
		levelcompletes = false;
		HelpPop = GameObject.Find("HelpPop");
		pausesymbol = GameObject.Find("pausesymbol");
		camsymbol = GameObject.Find("camsymbol");
		healthBar = GameObject.Find("healthBar");
		CubeCamara = GameObject.Find("CubeCamara");
		// Found while it is still active, then kept hidden until the game pauses.
		pausemenu = ((pausescreen)FindObjectOfType(typeof(pausescreen))).gameObject;
		pausemenu.SetActive(false);
	}

	void Update () {
		drivepos = transform.position;
		driverrotation = transform.rotation;
		if(Input.GetMouseButtonDown(0))
		{
			if(pausesymbol.guiTexture.HitTest(Input.mousePosition))
			{
				pausegame();
			}
			// Views go 1, 2, 3 and back to 1.
			else if(camsymbol.guiTexture.HitTest(Input.mousePosition))
			{
				camview = camview % 3 + 1;
			}
		}
	}

	/// <summary>
	/// The reverse of the pause menu's Close button.
	/// </summary>
	static void pausegame () {
		gamepause = true;
		ispaused = true;
		Time.timeScale = 0;
		AudioListener.volume = 0;
		pausesymbol.SetActive(false);
		camsymbol.SetActive(false);
		healthBar.SetActive(false);
		multitouch.controls.SetActive(false);
		pausemenu.SetActive(true);
	}

	/// <summary>
	/// Keeps the race time for Levelcomplete, which reads its absolute value.
	/// </summary>
	public static void Levelcompletes () {
		timeseconds = newsmoothfollow.restSeconds;
		Application.LoadLevel("Levelcomplete");
	}

	/// <summary>
	/// A failed run opens the pause menu, whose retry and home buttons end it.
	/// </summary>
	public static void LevelFail () {
		levelfail = true;
		pausegame();
	}
}
