// The start: does the Unity engine's part for the game's scripts. It builds SCENE, runs the steps,
// follows every scene load and prints what the screen then holds.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main (string[] args)
	{
		if (args.Length == 0)
		{
			Console.Error.WriteLine("usage: dotnet run --project example -- SCENE [STEP ...]");
			return 2;
		}
		try
		{
			Steps.Run(args[0], args.Skip(1).ToArray());
		}
		catch (ArgumentException e)
		{
			Console.Error.WriteLine(e.Message);
			return 2;
		}
		Console.WriteLine("time " + Time.time.ToString("0.##") + " s, time scale " + Time.timeScale + ", volume " + AudioListener.volume);
		Console.WriteLine("objects:");
		foreach (GameObject g in Host.Objects)
			Console.WriteLine("  " + g.name + " " + g.transform.position + (g.guiTexture ? " rect " + g.guiTexture.GetScreenRect() : "")
				+ (g.renderer ? " colour " + g.renderer.material.color : ""));
		Console.WriteLine("drawn:");
		foreach (Host.Drawing d in Host.drawn)
			Console.WriteLine("  \"" + d.text + "\" " + d.rect + (d.angle != 0 ? " turned " + d.angle.ToString("0.#") : ""));
		Console.WriteLine("opened:");
		foreach (string url in Host.openedUrls)
			Console.WriteLine("  " + url);
		Console.WriteLine("prefs:");
		foreach (KeyValuePair<string, object> pref in Host.Prefs)
			Console.WriteLine("  " + pref.Key + " = " + pref.Value);
		return 0;
	}
}
