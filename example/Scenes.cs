// The scenes that the game loads by name, built in code in the engine's place: each holds the
// objects that its scripts find by name or take as public fields. Art is a blank placeholder.
using UnityEngine;

public static class Scenes
{
	// Any other name is an empty scene (menu, MenuManager, controlspage: not in the project).
	public static void Build (string name)
	{
		switch (name)
		{
			case "Levelcomplete": LevelComplete(); break;
			case "TruckSelection": TruckSelection(); break;
			case "levelselectionpage": case "world1": case "world2": case "world3": LevelSelection(); break;
			case "worldselection": WorldSelection(); break;
			case "Loading": new GameObject("Loading").AddComponent<Loading>(); break;
			case "Loading1": new GameObject("Loading1").AddComponent<Loading1>(); break;
			case "store": Store(); break;
			case "smooth": Smooth(); break;
			default: if (name != null && IsRace(name)) Race(); break;
		}
	}

	// level1 to level10, and Level1 to Level10 as Levelcomplete names them.
	static bool IsRace (string name)
	{
		int level;
		return name.ToLowerInvariant().StartsWith("level") && int.TryParse(name.Substring(5), out level) && level >= 1 && level <= 10;
	}

	// A GUITexture w by h pixels, at (x, y) in screen units.
	static GameObject Gui (string name, float x, float y, float w, float h)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		g.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, w, h);
		return g;
	}

	// A collider w by h screen units about (x, y), 3 units ahead of the camera.
	static GameObject Box (string name, float x, float y, float w, float h)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 3);
		g.transform.localScale = new Vector3(w, h, 1);
		g.AddComponent<Collider>();
		return g;
	}

	static GameObject Viewer (string name)
	{
		GameObject g = new GameObject(name);
		g.AddComponent<Camera>();
		return g;
	}

	static GameObject Child (GameObject child, GameObject parent)
	{
		child.transform.parent = parent.transform;
		return child;
	}

	static Transform[] Waypoints (string name, Vector3 first, Vector3 second)
	{
		GameObject a = new GameObject(name + "1"), b = new GameObject(name + "2");
		a.transform.position = first;
		b.transform.position = second;
		return new[] { a.transform, b.transform };
	}

	static void LevelComplete ()
	{
		new GameObject("Levelcomplete").AddComponent<Levelcomplete>();
		Gui("BG", 0, 0, 1280, 720);
		// Off the screen's right edge until they slide in.
		foreach (string name in new[] { "nextlevel", "home", "mgames", "retry", "fb", "lvltext", "lBorad", "Achievements", "1star", "2star", "3star" })
			Gui(name, 1.2f, 0.5f, 128, 64);
	}

	static void TruckSelection ()
	{
		Viewer("Main Camera");
		GameObject scripts = new GameObject("TruckSelection");
		// The base circle carries the trucks round, so it is SelectCar's Bikes too.
		scripts.AddComponent<SelectCar>().Bikes = new GameObject("basecircle");
		scripts.AddComponent<selectedBikeData>();
		Gui("home", 1.2f, 0.07f, 96, 48);
		Gui("storebtn", 1.2f, 0.2f, 96, 48);
		Gui("mgames", 0.02f, 0.02f, 64, 64);
		Gui("title", -1, 0.7f, 256, 64);
		Gui("fbshare", 0.35f, 0.02f, 64, 64);
		for (int i = 1; i <= 5; i++)
		{
			Box("truck" + i, 0.2f + 0.1f * i, 0.6f, 0.08f, 0.15f);
			new GameObject("truck" + i + "kk");
		}
		for (int i = 3; i <= 5; i++)
		{
			Gui("truck" + i + "lock", 0.19f + 0.1f * i, 0.7f, 32, 32);
			new GameObject("L" + i);
		}
		foreach (string name in new[] { "5Unlock", "7Unlock", "8Unlock", "9Unlock" })
			new GameObject(name);
		Box("prev", 0.4f, 0.35f, 0.06f, 0.06f);
		Box("nxt", 0.6f, 0.35f, 0.06f, 0.06f);
	}

	static void LevelSelection ()
	{
		Viewer("Main Camera");
		new GameObject("levelselection").AddComponent<selectlevel>().Bikes = new GameObject("Bikes");
		Gui("home", -2, 0.05f, 96, 48);
		Gui("title", -1.5f, 0.75f, 512, 64);
		for (int i = 1; i <= 10; i++)
		{
			float x = 0.2f + 0.15f * ((i - 1) % 5), y = i <= 5 ? 0.6f : 0.3f;
			Box("level" + i, x, y, 0.1f, 0.15f).AddComponent<Renderer>();
			if (i > 1)
				new GameObject("lock" + i).transform.position = new Vector3(x, y, 2);
		}
	}

	static void WorldSelection ()
	{
		new GameObject("worldselection").AddComponent<worldselection>();
		// Below the screen at their x; the screen slides each up to its y.
		string[] names = { "BG", "completetext", "title", "home", "mgames", "facebook", "innerbox", "lvltext", "leveltext",
			"lBorad", "google", "Achievements", "world1", "world2", "world3", "lock2", "lock3" };
		float[] xs = { 0, 0.2f, 0.12f, 0.02f, 0.12f, 0.4f, 0.01f, 0.15f, 0.06f, 0.9f, 0.632f, 0.8f, 0, 0.335f, 0.67f, 0.4f, 0.75f };
		for (int i = 0; i < names.Length; i++)
			Gui(names[i], xs[i], -1, 64, 64);
	}

	static void Race ()
	{
		new GameObject("truck").AddComponent<JControlledCar>();
		new GameObject("Playerpos");
		GameObject view = Viewer("UpgCamera");
		view.transform.position = new Vector3(0, 12, -18);
		view.AddComponent<newsmoothfollow>().relCameraPos = new Vector3(0, 10, -20);
		// After a crash the camera flies along its own waypoints.
		wpobstacle fly = view.AddComponent<wpobstacle>();
		fly.enabled = false;
		fly.waypoints = Waypoints("camerapoint", new Vector3(0, 20, -10), new Vector3(10, 20, 10));
		new GameObject("CubeCamara").transform.position = new Vector3(0, 30, 0);
		string[] obstacles = { "obstacle", "obstacle1", "obstacle2", "obstacle5", "obstacle6", "obstacle7" };
		for (int i = 0; i < obstacles.Length; i++)
		{
			GameObject obstacle = new GameObject(obstacles[i]);
			obstacle.transform.position = new Vector3(5 * i, 0, 40);
			wpobstacle path = obstacle.AddComponent<wpobstacle>();
			path.waypoints = Waypoints(obstacles[i] + "point", obstacle.transform.position, new Vector3(5 * i, 0, 46));
			path.loop = i % 2 == 0;
		}
		foreach (string name in new[] { "Timeup", "blackScreen", "timerpatch", "timerglow", "crashimage", "driver", "HelpPop", "healthBar" })
			Gui(name, 0, 0, 128, 64);
		Gui("pausesymbol", 0.9f, 0.85f, 64, 64);
		Gui("camsymbol", 0.8f, 0.85f, 64, 64);
		GameObject controls = new GameObject("controls");
		controls.AddComponent<multitouch>();
		controls.AddComponent<steerworking>().wheelTexture = new Texture2D { name = "wheel" };
		// Where a finger takes the wheel: at its top, 100 pixels above its centre.
		Child(Gui("wheel", 0.1484f, 0.325f, 64, 40), controls);
		GameObject gear = Child(Gui("gear", 0.85f, 0.4f, 64, 64), controls);
		// In front of the full-screen textures, so that the press goes to the gear.
		gear.transform.position = new Vector3(0.85f, 0.4f, 5);
		gear.AddComponent<swipe>().gear = gear.guiTexture;
		GameObject menu = new GameObject("pausemenu");
		menu.AddComponent<pausescreen>();
		foreach (string name in new[] { "Board1", "Retry1", "moregame1", "home1", "Close" })
			Child(Gui(name, 0, 0, 64, 64), menu);
		GameObject button = new GameObject("Sound_Button");
		button.AddComponent<AudioSource>();
		new GameObject("Sounds").AddComponent<Sounds_Script>().Sound_Button = button;
	}

	static void Store ()
	{
		new GameObject("DaldaLorInApps").AddComponent<DaldaLorInApps>().allSkus = new[] { "removeads", "trucks", "trucksandlevels", "coins1", "coins2", "coins3" };
		new GameObject("DaldaLorAdsManager").AddComponent<DaldaLorAdsManager>();
	}

	static void Smooth ()
	{
		GameObject player = new GameObject("player");
		GameObject view = Viewer("Main Camera");
		view.transform.position = new Vector3(0, 5, -10);
		view.AddComponent<smooth>().player = player.transform;
	}
}
