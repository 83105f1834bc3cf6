// Runs a scene and the steps given on the command line, in the engine's place (see README).
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Steps
{
	// KEY=VALUE steps are saved before the first frame; the others run in order, then one frame
	// draws the screen.
	public static void Run (string scene, params string[] steps)
	{
		Host.Loader = name => { Console.WriteLine("scene: " + name); Scenes.Build(name); };
		foreach (string step in steps)
			if (step.Contains("="))
			{
				string[] pair = step.Split('=', 2);
				int number;
				if (int.TryParse(pair[1], out number))
					PlayerPrefs.SetInt(pair[0], number);
				else
					PlayerPrefs.SetString(pair[0], pair[1]);
			}
		Host.LoadLevel(scene);
		foreach (string step in steps)
			if (!step.Contains("="))
				Do(step);
		Host.Frame();
	}

	// The truck's physics is not rebuilt: go, crash, finish, trigger:N and blast report what it would.
	public static void Do (string step)
	{
		string[] part = step.Split(':');
		switch (part[0])
		{
			case "wait":
				for (int frames = (int)Math.Round(Number(part[1]) / Host.FrameSeconds); frames > 0; frames--)
					Host.Frame();
				break;
			case "tap":
				Host.Press(PointOf(part[1]));
				Host.Frame();
				Host.Release();
				Host.Frame();
				break;
			case "drag":
				Vector2 from = PointOf(part[1]), by = Pair(part[2]);
				Host.Press(from);
				Host.Frame();
				for (int i = 1; i <= 10; i++)
				{
					Host.Move(new Vector2(from.x + by.x * i / 10, from.y + by.y * i / 10));
					Host.Frame();
				}
				Host.Release();
				Host.Frame();
				break;
			case "go": JControlledCar.started = true; break;
			case "crash": JControlledCar.carhit = true; break;
			case "finish": JControlledCar.levelcompletes = true; break;
			case "blast": Drag2.truckblast = true; break;
			case "trigger":
				FieldInfo trigger = typeof(moveCarNow).GetField("startnow" + part[1]);
				if (trigger == null)
					throw new ArgumentException("no trigger " + part[1] + ": 1 to 6");
				trigger.SetValue(null, true);
				break;
			default: throw new ArgumentException("unknown step: " + step);
		}
	}

	// "X,Y" is a screen point; a name is the centre of that object's rect or collider.
	static Vector2 PointOf (string target)
	{
		if (target.Contains(","))
			return Pair(target);
		GameObject g = GameObject.Find(target);
		if (!g)
			throw new ArgumentException("no active object named " + target);
		if (g.guiTexture)
			return g.guiTexture.GetScreenRect().center;
		return new Vector2(g.transform.position.x * Screen.width, g.transform.position.y * Screen.height);
	}

	static Vector2 Pair (string text)
	{
		string[] xy = text.Split(',');
		return new Vector2(Number(xy[0]), Number(xy[1]));
	}

	static float Number (string text) { return float.Parse(text, CultureInfo.InvariantCulture); }
}
