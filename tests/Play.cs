using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// The engine stand-in and the scripts' statics are one global state: each run starts it anew.
static class Play
{
	// Through level select and truck choice into level 3, whose limit is 45 s.
	public const string ToRace = "levelselectionpage LevelsUnlocked=3 wait:2 tap:level3 wait:0.1 tap:truck1 wait:0.1";

	public static void Reset ()
	{
		Host.Reset();
		JControlledCar.started = JControlledCar.carhit = JControlledCar.levelfail = JControlledCar.levelcompletes = false;
		JControlledCar.camview = 1;
		JControlledCar.currentlevel = 0;
		foreach (var trigger in typeof(moveCarNow).GetFields(BindingFlags.Static | BindingFlags.Public))
			trigger.SetValue(null, false);
		Drag2.truckblast = mute.mute1 = selectedBikeData.cameFromLevelCompeter = false;
		SelectCar.clickCount = 0;
		selectedBikeData.selectedbike = selectlevel.kklevelname = Loading.levelName = Loading1.levelName = null;
		selectlevel.kkmaxtime = 0;
	}

	// A command line of the example: the scene, then its steps.
	public static void Run (string command)
	{
		Reset();
		Go(command);
	}

	// Goes on from the state that is there.
	public static void Go (string command)
	{
		string[] words = command.Split(' ');
		Steps.Run(words[0], words.Skip(1).ToArray());
	}

	public static void Do (string steps)
	{
		foreach (string step in steps.Split(' '))
			Steps.Do(step);
	}

	public static GameObject Find (string name) { return GameObject.Find(name); }

	public static T Get<T> () where T : Object { return (T)Object.FindObjectOfType(typeof(T)); }

	public static string Scene { get { return Application.loadedLevelName; } }

	public static bool Drew (string text) { return Host.drawn.Any(d => d.text == text); }
}
