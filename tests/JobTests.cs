/*
 * Each test drives one player task from start to finish through Play. A run resets the shared
 * state, loads a scene and replays waits, taps, drags and race events. The asserts then read the
 * scripts' statics, the saved values, the objects found by name and the text the GUI drew. Play.Do
 * and Play.Go carry on from whatever state the earlier steps left, so the asserts inside one test
 * depend on their order.
 */
using UnityEngine;
using Xunit;

// One test a job, run as the example runs it.
public class JobTests
{
	[Fact]
	public void LevelSelect_OpenLevelKeepsNameLimitAndNumberOnItsWayToTruckSelection ()
	{
		// Level 3 needs 3 unlocked levels. Opening it routes through the loading scene to
		// TruckSelection and carries level 3's name, its 45 second limit and the number 3.
		Play.Run("levelselectionpage LevelsUnlocked=3 wait:2 tap:level3 wait:0.1");
		Assert.Equal("TruckSelection", Play.Scene);
		Assert.Equal("TruckSelection", Loading.levelName);
		Assert.Equal("level3", selectlevel.kklevelname);
		Assert.Equal(45, selectlevel.kkmaxtime);
		Assert.Equal(3, JControlledCar.currentlevel);
	}

	[Fact]
	public void Showroom_ArrowsTurnTheBaseCircleAndCountThePage_StoreLoadsStore ()
	{
		// The next arrow is drawn about (1150, 290) on the screen, prev about (180, 290).
		Play.Run("TruckSelection wait:1 tap:1150,290 wait:1.2 tap:1150,290 wait:1.2 tap:180,290 wait:1.2");
		// Two next taps and one prev tap leave one page of net travel, so the base circle sits at
		// -60 and the page count is 1.
		Assert.Equal(-60, Play.Find("basecircle").transform.position.x, 3);
		Assert.Equal(1, SelectCar.clickCount);
		Play.Do("tap:nxt");
		Assert.Equal(2, SelectCar.clickCount);
		// The 0.1 s wait lets the load that the tap requested take effect at the end of a frame.
		Play.Do("tap:storebtn wait:0.1");
		Assert.Equal("store", Play.Scene);
	}

	[Fact]
	public void TruckChoice_UnlockedTruckRacesInItsLevel_LockedOneDoesNothing ()
	{
		// With 4 levels unlocked, truck4 is still locked and its tap is ignored, so truck3 is
		// taken. The chosen truck's clone appears only after one more wait in the level scene.
		Play.Run("levelselectionpage LevelsUnlocked=4 wait:2 tap:level2 wait:0.1 tap:truck4 tap:truck3 wait:0.1");
		Assert.Equal("truck3", selectedBikeData.selectedbike);
		Assert.Equal("level2", Play.Scene);
		Play.Do("wait:0.1");
		Assert.NotNull(Play.Find("truck3(Clone)"));
	}

	[Fact]
	public void Race_SpawnsTheChosenTruckAndCountsDownFromTheLevelsLimit ()
	{
		// Ten seconds into level 3's 45 second limit, the clock reads 45 - 10 = 35 seconds.
		Play.Run(Play.ToRace + " go wait:10");
		Assert.NotNull(Play.Find("truck1(Clone)"));
		Assert.True(Play.Drew("00:35"));
	}

	[Fact]
	public void Controls_NewRunStartsClear_CameraSymbolStepsTheView_PauseSymbolPauses ()
	{
		Play.Reset();
		// Go, unlike Run, keeps these flags set, so the assert below shows that starting the level
		// clears them.
		JControlledCar.carhit = JControlledCar.levelfail = JControlledCar.levelcompletes = true;
		Play.Go("level3 wait:0.5 tap:camsymbol tap:camsymbol");
		Assert.False(JControlledCar.carhit || JControlledCar.levelfail || JControlledCar.levelcompletes);
		// The view steps from 1 to 2 to 3 on two taps and wraps back to 1 on the third.
		Assert.Equal(3, JControlledCar.camview);
		Play.Do("tap:camsymbol tap:pausesymbol");
		Assert.Equal(1, JControlledCar.camview);
		// Pausing replaces the controls with the pause menu and stops both game time and sound.
		Assert.NotNull(Play.Find("Close"));
		Assert.Null(Play.Find("controls"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void PauseMenu_CloseResumesTheRace ()
	{
		Play.Run("level3 wait:0.5 tap:pausesymbol wait:0.1 tap:Close");
		Assert.Null(Play.Find("Close"));
		Assert.NotNull(Play.Find("pausesymbol"));
		Assert.NotNull(Play.Find("controls"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.False(JControlledCar.ispaused);
	}

	[Fact]
	public void LevelComplete_FinishSavesMedalScoreAndUnlock_NextKeepsTheNextLevel ()
	{
		// A 10 second finish is under 30 seconds, which gives Gold and 1000 points, and completing
		// level 3 unlocks 4.
		Play.Run(Play.ToRace + " go wait:10 finish wait:6");
		Assert.Equal("Levelcomplete", Play.Scene);
		Assert.Equal("Gold", Play.Get<Levelcomplete>().medalname);
		Assert.Equal(1000, PlayerPrefs.GetInt(gameEnum.Score));
		Assert.Equal(4, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.True(Play.Drew("00:45"));
		// Next goes back to level select already holding level 4's name and its 60 second limit.
		Play.Do("tap:nextlevel wait:0.1");
		Assert.Equal("levelselectionpage", Play.Scene);
		Assert.Equal("Level4", selectlevel.kklevelname);
		Assert.Equal(60, selectlevel.kkmaxtime);
	}

	[Fact]
	public void WorldSelect_OpenWorldLoads_LockedWorldDoesNot ()
	{
		// With 6 levels unlocked world3 is still locked, so its tap is ignored and world2 loads.
		Play.Run("worldselection LevelsUnlocked=6 wait:2 tap:world3 tap:world2 wait:0.1");
		Assert.Equal("world2", Play.Scene);
	}

	[Fact]
	public void Steering_DragTurnsTheWheel_ReleasedItTurnsBack ()
	{
		// From the wheel's top to 150 pixels right of it: 56 degrees, less a frame's return.
		Play.Run("level1 wait:0.5 drag:wheel:150,0");
		// A clockwise turn makes the wheel angle negative while the drawn rotation is positive.
		Assert.InRange(steerworking.wheelAngle, -53f, -50f);
		Assert.Contains(Host.drawn, d => d.text == "wheel" && d.angle > 50);
		Play.Do("wait:0.5");
		Assert.Equal(0, steerworking.wheelAngle);
	}

	[Fact]
	public void Gear_SwipeUpMovesItToTheUpperSlot ()
	{
		Play.Run("level1 wait:0.5 drag:gear:0,100");
		// A 100 pixel upward swipe puts the gear's inset in the upper slot, at y = 128.
		Assert.Equal(128, Play.Find("gear").guiTexture.pixelInset.y);
	}

	[Fact]
	public void Obstacles_MoveOnOnlyWhenTheirTriggerIsSet ()
	{
		Play.Run("level1 wait:0.5 trigger:1 wait:2");
		// Trigger 1 moves only obstacle onward from z = 40, and obstacle1 stays where it was.
		Assert.True(Play.Find("obstacle").transform.position.z > 43);
		Assert.Equal(40, Play.Find("obstacle1").transform.position.z);
	}

	[Fact]
	public void FollowCamera_EasesTowardItsOffsetAndShowsTheClock ()
	{
		Vector3 offset = new Vector3(5, 16, 45);
		Play.Reset();
		// The limit is set directly because no level select ran. After 2.5 s of 45, the clock
		// reads 00:43.
		selectlevel.kkmaxtime = 45;
		Play.Go("smooth wait:2.5");
		Assert.True(Vector3.Distance(Play.Find("Main Camera").transform.position, offset) < Vector3.Distance(new Vector3(0, 5, -10), offset));
		Assert.True(Play.Drew("00:43"));
	}

	[Fact]
	public void Purchase_OfEverythingUnlocksTheTrucksAndOpensTenLevels ()
	{
		Play.Run("store wait:0.1");
		Play.Get<DaldaLorInApps>().purchaseSucessEvent(new GooglePurchase { productId = "trucksandlevels" });
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Truck2UnLocked));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Truck5UnLocked));
		// Go keeps the purchased values. Level 10 opens only when at least 10 levels are unlocked,
		// so this purchase opened ten.
		Play.Go("levelselectionpage wait:2 tap:level10 wait:0.1");
		Assert.Equal("TruckSelection", Play.Scene);
	}

	[Fact]
	public void LoadingScreens_LoadTheLevelTheyWereGiven ()
	{
		Play.Reset();
		Loading.levelName = "Level5";
		Loading1.levelName = "MenuManager";
		// Each loading scene loads the name held in its own static.
		Play.Go("Loading wait:0.1");
		Assert.Equal("Level5", Play.Scene);
		Play.Go("Loading1 wait:0.1");
		Assert.Equal("MenuManager", Play.Scene);
	}
}
