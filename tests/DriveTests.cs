/*
 * Drives the bus through typed axis, tilt and touch button commands and checks speed, dashboard,
 * camera, wheels, engine pitch, braking, horn and the top-speed banner. The last test saves prefs
 * before the menu so that a bus and the night map are already owned. It then picks that bus in the
 * shop and checks the order of the scene and sound lines and an achievement earned once.
 */
using UnityEngine;
using Xunit;

public class DriveTests : Run
{
	[Fact]
	public void TheBusDrivesByAxisTouchButtonsAndTilt ()
	{
		ToRun ();
		ClearRoad ();
		Type ("axis Vertical 1", "frames 180");
		Assert.True (pc.speed > 60);
		// The speed text may trail pc.speed by up to 4 but never exceed it.
		Assert.InRange (int.Parse (Text ("speed_text")), pc.speed - 4, pc.speed);
		// The needle's z angle must fall in a 6-degree band that sinks from 360 as speed rises: at
		// half of TopSpeed it lies between 270 and 276.
		Assert.InRange (GameObject.Find ("needle").transform.eulerAngles.z, 360 - 180 * pc.speed / pc.TopSpeed, 366 - 180 * pc.speed / pc.TopSpeed);
		Assert.Equal (bus.transform.position.z - 6.4f, GameObject.Find ("Main Camera").transform.position.z, 2);
		Assert.NotEqual (Vector3.zero, GameObject.Find ("wheel_fl").transform.eulerAngles);
		Assert.InRange (Soundmanager.instance.BusEngine_sound.pitch, (pc.speed - 4) / pc.TopSpeed, pc.speed / pc.TopSpeed);
		Type ("axis Vertical -1", "frames 60");
		// Full reverse for 60 frames brings speed back to Scenes.DefaultSpeed exactly, not below
		// it.
		Assert.Equal (Scenes.DefaultSpeed, pc.speed);
		Type ("axis Vertical 0", "axis Horizontal 1", "frames 30");
		Assert.True (bus.transform.position.x > Scenes.BusX + 1);
		Type ("axis Horizontal 0", "tilt -1", "frames 60");
		Assert.True (bus.transform.position.x < Scenes.BusX);
		Type ("tilt 0", "click touch_buttons acc_btn 1", "frames 120");
		Assert.True (pc.speed > 50);
		Assert.Contains ("[sound] brake", Type ("click touch_buttons acc_btnUp", "click touch_buttons break_btn 1", "frames 60"));
		Assert.Equal (Scenes.DefaultSpeed, pc.speed);
		Assert.Contains ("[sound] horn", Type ("click touch_buttons break_btnUp", "click touch_buttons btn_horn"));
	}

	[Fact]
	public void AtTopSpeedTheBannerSlidesIn ()
	{
		ToRun ();
		ClearRoad ();
		Type ("axis Vertical 1", "frames 500");
		Assert.Equal (pc.TopSpeed, pc.speed);
		// After 500 frames at full throttle the banner's left offset is 0, and 240 frames later
		// the banner object is gone.
		Assert.Equal (0, Find<RectTransform> ("top_speed").offsetMin.x);
		Type ("axis Vertical 0", "frames 240");
		Assert.Null (GameObject.Find ("top_speed"));
	}

	[Fact]
	public void TheBusChosenInTheShopDrivesAndEarnsItsAchievementOnce ()
	{
		ToMenu (() => {
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("P", 1);
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Player_Buses1", 3);
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("Night_map", 1);
		});
		Type ("click menu_input start_btn", "frames 2");
		// Two moves to the right reach the bus whose object is named Bus_Lvl_003 and whose
		// achievement is Green Bus.
		Browse ("right", 2);
		string printed = Type ("click shop play_btn", "frames 2", "click select_map night", "frames 120");
		// Carriage returns are removed so that the newline-joined sequence of scene, music,
		// ambience and engine lines matches on any platform.
		Assert.Contains ("[scene] night_car\n[sound] music\n[sound] night_ambience\n[sound] bus_engine", printed.Replace ("\r", ""));
		Assert.Equal ("Bus_Lvl_003", GameObject.FindGameObjectWithTag ("Player").name);
		Assert.Equal (1, Count (printed, "Achievement earned: Green Bus"));
		Assert.Equal (1, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Achievement_Green Bus"));
	}
}
