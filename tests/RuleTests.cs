/*
 * Pins down, one boundary at a time, the numeric rules behind the game's tasks: medal bands, the
 * unlock counts for levels, worlds and trucks, delays before buttons respond, race outcomes,
 * steering and gear limits, obstacle triggers and what each purchase delivers. Several tests set a
 * script's statics between Play.Reset and Play.Go, so a scene starts from a chosen state without
 * playing the steps that would set it. The theories place values at or just past each threshold.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on: thresholds, bands, boundaries, locked cases and outcomes.
public class RuleTests
{
	/// <summary>
	/// Gold is under 30 s. Both 30 and 120 give Silver, so that band includes both ends, and only
	/// times above 120 give Bronze. Each medal has its own score and a larger TotalScore.
	/// </summary>
	[Theory]
	[InlineData(29.9f, "Gold", 1000, 3000)]
	[InlineData(30f, "Silver", 400, 2000)]
	[InlineData(120f, "Silver", 400, 2000)]
	[InlineData(120.5f, "Bronze", 200, 1000)]
	public void Medal_FollowsTheRaceTimeBands (float seconds, string medal, int score, int totalScore)
	{
		// The race time is stored negative, so -seconds stands for a finish after that many
		// seconds.
		Play.Reset();
		JControlledCar.currentlevel = 3;
		JControlledCar.timeseconds = -seconds;
		Play.Go("Levelcomplete");
		Assert.Equal(medal, Play.Get<Levelcomplete>().medalname);
		Assert.Equal(score, PlayerPrefs.GetInt(gameEnum.Score));
		Assert.Equal(totalScore, PlayerPrefs.GetInt("TotalScore"));
	}

	[Fact]
	public void LevelComplete_ShowsTimesAfterTwoSeconds_KeepsAHigherUnlock_RetryAndHomeGoThroughLoading ()
	{
		Play.Reset();
		JControlledCar.currentlevel = 3;
		// A 50 s race gives Silver, and initTime of 125 seconds is drawn as 02:05.
		JControlledCar.timeseconds = -50;
		newsmoothfollow.initTime = 125;
		Play.Go("Levelcomplete LevelsUnlocked=7 wait:1.5");
		// Nothing is drawn at 1.5 s, while the times are drawn by 2.5 s.
		Assert.Empty(Host.drawn);
		Play.Do("wait:1");
		Assert.True(Play.Drew("02:05"));
		// Finishing level 3 would unlock 4, but the stored 7 is higher and is kept.
		Assert.Equal(7, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Play.Do("tap:retry wait:0.1");
		Assert.Equal("Level3", Play.Scene);
		// Go carries on from the loaded Level3 scene without a reset, so the statics set above
		// still hold.
		Play.Go("Levelcomplete wait:2 tap:home wait:0.1");
		Assert.Equal("menu", Play.Scene);
	}

	/// <summary>
	/// Level N opens from N unlocked levels and level1 from none. The cases sit one below and
	/// exactly at each threshold.
	/// </summary>
	[Theory]
	[InlineData(0, "level1", true)]
	[InlineData(2, "level3", false)]
	[InlineData(3, "level3", true)]
	[InlineData(9, "level10", false)]
	[InlineData(10, "level10", true)]
	public void LevelSelect_LevelNOpensFromNUnlocked (int unlocked, string level, bool opens)
	{
		Play.Run("levelselectionpage LevelsUnlocked=" + unlocked + " wait:2 tap:" + level + " wait:0.1");
		Assert.Equal(opens ? "TruckSelection" : "levelselectionpage", Play.Scene);
	}

	[Fact]
	public void LevelSelect_HidesLocksAndBrightensLevelsAsFarAsUnlocked ()
	{
		Play.Run("levelselectionpage LevelsUnlocked=3");
		Assert.Null(Play.Find("lock3"));
		Assert.NotNull(Play.Find("lock4"));
		// Open levels are drawn at full alpha and locked ones at half alpha.
		Assert.Equal(1, Play.Find("level3").renderer.material.color.a);
		Assert.Equal(0.5f, Play.Find("level4").renderer.material.color.a);
	}

	[Fact]
	public void LevelSelect_ArrowsPageTheTruckRow_HomeLoadsMenu ()
	{
		// Next is drawn about (1170, 290) on the screen, prev about (120, 290).
		Play.Run("levelselectionpage wait:2 tap:1170,290 wait:0.6 tap:1170,290 wait:0.6 tap:120,290 wait:0.6");
		// Two next taps and one prev tap leave the truck row at x = -30.
		Assert.Equal(-30, Play.Find("Bikes").transform.position.x, 3);
		Play.Do("tap:home wait:0.1");
		Assert.Equal("menu", Play.Scene);
	}

	/// <summary>
	/// World 2 opens at 6 unlocked levels and world 3 at 11. An open world's lock object is
	/// removed.
	/// </summary>
	[Theory]
	[InlineData(5, "world2", "lock2", false)]
	[InlineData(6, "world2", "lock2", true)]
	[InlineData(10, "world3", "lock3", false)]
	[InlineData(11, "world3", "lock3", true)]
	public void WorldSelect_WorldsOpenFromSixAndElevenLevels (int unlocked, string world, string worldLock, bool opens)
	{
		Play.Run("worldselection LevelsUnlocked=" + unlocked + " wait:2");
		Assert.Equal(opens, Play.Find(worldLock) == null);
		Play.Do("tap:" + world + " wait:0.1");
		Assert.Equal(opens ? world : "worldselection", Play.Scene);
	}

	[Fact]
	public void WorldSelect_MoreGamesOpensOnceWhileHeld_HomeLoadsControls ()
	{
		Play.Run("worldselection wait:2");
		// Holding the button for half a second of frames records one address. The later separate
		// tap records a second.
		Host.Press(Play.Find("mgames").guiTexture.GetScreenRect().center);
		Play.Do("wait:0.5");
		Host.Release();
		Assert.Single(Host.openedUrls);
		Play.Do("wait:0.1 tap:mgames tap:home wait:0.1");
		Assert.Equal(2, Host.openedUrls.Count);
		Assert.Equal("controlspage", Play.Scene);
	}

	/// <summary>
	/// Truck 3 opens past 3 levels, truck 4 past 5 and truck 5 past 7, so with 4 unlocked, trucks
	/// up to 3 are open. Both the saved string and the lock object follow this rule.
	/// </summary>
	[Theory]
	[InlineData(3, 2)]
	[InlineData(4, 3)]
	[InlineData(6, 4)]
	[InlineData(8, 5)]
	public void TruckChoice_TrucksOpenPastThreeFiveAndSevenLevels (int levels, int lastOpen)
	{
		Play.Run("TruckSelection LevelsUnlocked=" + levels);
		for (int truck = 3; truck <= 5; truck++)
		{
			Assert.Equal(truck <= lastOpen, PlayerPrefs.GetString("Truck" + truck + "UnLocked") == "true");
			Assert.Equal(truck <= lastOpen, Play.Find("truck" + truck + "lock") == null);
		}
	}

	[Fact]
	public void TruckChoice_TruckTwoOpensAfterThreeSeconds ()
	{
		Play.Reset();
		selectlevel.kklevelname = "level1";
		// At 2.5 s the tap on truck2 is ignored, and at 3.5 s it is taken.
		Play.Go("TruckSelection wait:2.5 tap:truck2");
		Assert.Equal("TruckSelection", Play.Scene);
		Play.Do("wait:1 tap:truck2 wait:0.1");
		Assert.Equal("truck2", selectedBikeData.selectedbike);
		Assert.Equal("level1", Play.Scene);
	}

	[Fact]
	public void Race_TimeUpShowsTimeupAndFailsTwoSecondsLater ()
	{
		// At 45.5 s the 45 s limit has passed. Timeup shows at once, and the fail is set only
		// after 2 more seconds.
		Play.Run(Play.ToRace + " go wait:45.5");
		Assert.NotNull(Play.Find("Timeup"));
		Assert.False(JControlledCar.levelfail);
		Play.Do("wait:2");
		Assert.True(JControlledCar.levelfail);
		Assert.NotNull(Play.Find("Retry1"));
		// It fails once: closed, the menu stays closed.
		Play.Do("tap:Close wait:3");
		Assert.Null(Play.Find("Close"));
	}

	[Fact]
	public void Race_CrashShowsTheImage_HandsTheCameraToItsWaypoints_AndFails ()
	{
		// The fail comes between 0.5 and 1.5 s after the crash.
		Play.Run(Play.ToRace + " go wait:1 crash wait:0.5");
		GameObject view = Play.Find("UpgCamera");
		// Sized from its 128 by 64 inset for a 1280-wide page, as the screen is.
		Assert.Equal(new Rect(0, 0, 128, 64), Play.Find("crashimage").guiTexture.pixelInset);
		// The crash moves UpgCamera from following the truck to its waypoint script.
		Assert.True(view.GetComponent<wpobstacle>().enabled);
		Assert.False(view.GetComponent<newsmoothfollow>().enabled);
		Assert.False(JControlledCar.levelfail);
		Play.Do("wait:1");
		Assert.True(JControlledCar.levelfail);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void Race_FinishInEveryViewLoadsLevelcompleteWithTheRaceTime (int view)
	{
		Play.Reset();
		JControlledCar.camview = view;
		// Go keeps the camview set after Reset. After 5 s of racing, the stored race time is about
		// -5 in every view.
		Play.Go(Play.ToRace + " go wait:5 finish wait:3.5");
		Assert.Equal("Levelcomplete", Play.Scene);
		Assert.InRange(JControlledCar.timeseconds, -5.1f, -4.9f);
	}

	[Fact]
	public void Race_FinishWinsOverTimeUp ()
	{
		// The finish comes 0.2 s before the 45 s limit, and Levelcomplete still loads even though
		// the limit passes during the wait.
		Play.Run(Play.ToRace + " go wait:44.8 finish wait:3.5");
		Assert.Equal("Levelcomplete", Play.Scene);
	}

	[Fact]
	public void Race_BlastGivesTwoSecondsOfSlowMotion ()
	{
		Play.Run(Play.ToRace + " go wait:1 blast wait:1");
		// One second after the blast, game time runs at half speed, and 4.1 s after it, time is
		// back to normal.
		Assert.Equal(0.5f, Time.timeScale);
		Play.Do("wait:3.1");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PauseMenu_RetryRestartsAFailedRunClean ()
	{
		Play.Run(Play.ToRace + " go wait:1 crash wait:1.5");
		Assert.True(JControlledCar.levelfail);
		// Retry reloads the same level with time running and with the fail and hit flags cleared.
		Play.Do("tap:Retry1 wait:0.1");
		Assert.Equal("level3", Play.Scene);
		Assert.Equal(1, Time.timeScale);
		Assert.False(JControlledCar.levelfail || JControlledCar.carhit);
	}

	[Fact]
	public void PauseMenu_MoreGamesOpensTheStorePage_HomeGoesThroughLoading1 ()
	{
		Play.Run("level3 wait:0.5 tap:pausesymbol wait:0.1 tap:moregame1");
		// More games plays the button's sound and records the store's search address.
		Assert.True(Play.Find("Sound_Button").audio.isPlaying);
		Assert.Contains("market://search?q=pub:Sample Studio", Host.openedUrls);
		Play.Do("tap:home1 wait:0.1");
		// Home sets Loading1's target to MenuManager and restores the time scale that the pause
		// set to 0.
		Assert.Equal("MenuManager", Play.Scene);
		Assert.Equal("MenuManager", Loading1.levelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PauseMenu_SoundFollowsTheMuteSetting ()
	{
		Play.Run("level3 wait:0.5 tap:pausesymbol wait:0.1");
		// The mute flag is read when the menu closes: set during the pause, it keeps the sound at
		// 0 after Close.
		mute.mute1 = true;
		Play.Do("tap:Close");
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void Steering_StopsAt400DegreesAndReturnsAt220ASecond ()
	{
		Play.Run("level1 wait:0.5");
		Vector2 centre = new Vector2(222.2f, 154.3f);
		// The press starts 100 pixels above the centre, at the wheel's top. Pointer y counts up
		// from the bottom of the screen.
		Host.Press(centre + new Vector2(0, 100));
		Host.Frame();
		// Three turns clockwise round the wheel, 5 degrees a frame.
		for (int step = 1; step <= 216; step++)
		{
			// Each step moves the pointer 5 degrees further clockwise round a 100 pixel circle.
			// 216 steps make 1080 degrees, far past the stop.
			double a = step * 5 * Mathf.Deg2Rad;
			Host.Move(centre + new Vector2(100 * (float)System.Math.Sin(a), 100 * (float)System.Math.Cos(a)));
			Host.Frame();
		}
		// The turn is clamped at 400 degrees, negative because it is clockwise.
		Assert.Equal(-400, steerworking.wheelAngle);
		Host.Release();
		// Once released, the wheel turns back about 220 degrees in the second, from -400 to about
		// -180.
		Play.Do("wait:1.02");
		Assert.Equal(-180, steerworking.wheelAngle, 0);
	}

	[Fact]
	public void Gear_NeedsMoreThan80Pixels_AndMovesSidewaysOnlyOutOfTheUpperSlot ()
	{
		// An 80 pixel drag is not more than 80, so the gear stays at y = -63.9.
		Play.Run("level1 wait:0.5 drag:gear:80,0");
		GUITexture gear = Play.Find("gear").guiTexture;
		Assert.Equal(-63.9f, gear.pixelInset.y, 3);
		// In the upper slot a sideways drag leaves x at 0. After the drag back down, the same
		// sideways drag moves x to 128.
		Play.Do("drag:gear:0,100 drag:gear:100,0");
		Assert.Equal(0, gear.pixelInset.x);
		Play.Do("drag:gear:0,-100 drag:gear:100,0");
		Assert.Equal(128, gear.pixelInset.x);
	}

	[Fact]
	public void Obstacles_AdvanceByTheirOwnTrigger_LoopingOnesTurnBack_OthersStop ()
	{
		Play.Run("level1 wait:0.5 trigger:3 trigger:2 wait:4");
		// obstacle2 (trigger 3) loops: it turned within 1 of the end and heads back to 40.
		Assert.InRange(Play.Find("obstacle2").transform.position.z, 41f, 43f);
		// obstacle1, driven by trigger 2, stops by disabling its waypoint script. obstacle, whose
		// trigger 1 was never set, stays at 40.
		Assert.False(Play.Find("obstacle1").GetComponent<wpobstacle>().enabled);
		Assert.Equal(40, Play.Find("obstacle").transform.position.z);
	}

	/// <summary>
	/// removeads only removes ads. trucks sets trucks 2 to 4 but not truck 5. coins1 changes none
	/// of the checked values, and no sku here unlocks levels.
	/// </summary>
	[Theory]
	[InlineData("removeads", true, "")]
	[InlineData("trucks", false, "true")]
	[InlineData("coins1", false, "")]
	public void Purchase_DeliversWhatItsSkuSays (string sku, bool adsRemoved, string trucksTwoToFour)
	{
		Play.Run("store wait:0.1");
		Play.Get<DaldaLorInApps>().purchaseSucessEvent(new GooglePurchase { productId = sku });
		Assert.Equal(adsRemoved, DaldaLorAdsManager.Instance.adsRemoved);
		Assert.Equal(trucksTwoToFour, PlayerPrefs.GetString(gameEnum.Truck2UnLocked));
		Assert.Equal(trucksTwoToFour, PlayerPrefs.GetString(gameEnum.Truck4UnLocked));
		Assert.Equal("", PlayerPrefs.GetString(gameEnum.Truck5UnLocked));
		Assert.Equal(0, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}
}
