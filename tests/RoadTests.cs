/*
 * Covers the running road: distance banners and cash, close passes and overtakes, lane changes,
 * endless segments and their recycling, fuel use by speed, and fuel and repair boxes returning
 * ahead. Most tests start a run and place vehicles, walls and boxes directly. They then step
 * frames and read positions, texts, prefs and public fields.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class RoadTests : Run
{
	[Fact]
	public void DistanceShowsTheBannerEachKilometreAndEarnsTenCashEachHundredMetres ()
	{
		ToRun ();
		Type ("axis Vertical 1");
		while (pc.dis < 1000)
			Drive (1);
		Assert.Equal (" 1", Text ("distance"));
		Assert.Equal ("1000M", Text ("travelled"));
		// Cash starts at 100 and gains 10 for each full 100 metres, so at pc.dis 1043 it is 100 +
		// 10 * 10 = 200. The Cash pref must match.
		Assert.Equal (100 + 10 * (int)(pc.dis / 100), playerCash_script.Totalcash);
		Assert.Equal (playerCash_script.Totalcash, ObscuredPrefs.GetInt ("Cash"));
		Drive (6);
		Assert.Null (GameObject.Find ("travelled"));
	}

	[Fact]
	public void PassingCloseToAVehicleShowsPlusAHundred ()
	{
		ToRun ();
		ClearRoad ();
		Ahead (0, 20, 6);
		// A close pass prints the close call sound and +100, and the score becomes twice the
		// distance plus 100, with no hit.
		string printed = Type ("frames 150");
		Assert.Contains ("[sound] close_call", printed);
		Assert.Equal ("+100", Find<TextMesh> ("textmesh").text);
		Assert.Equal (" " + ((int)pc.dis * 2 + 100), Text ("score"));
		Assert.DoesNotContain ("[sound] hit", printed);
	}

	[Fact]
	public void AnOvertakenVehicleIsCountedAndComesBackAhead ()
	{
		ToRun ();
		ClearRoad ();
		// The overtaken vehicle is counted once, saved as a CountVehicle of 1, and is active again
		// more than 100 ahead of the bus.
		GameObject car = Ahead (0, 20, -6);
		Type ("frames 480");
		Assert.Equal (1, Find<environmentloop> ("road_trigger").VehicleOvertook);
		Assert.Equal (1f, ObscuredPrefs.GetFloat ("CountVehicle"));
		Assert.True (car.activeSelf);
		Assert.True (car.transform.position.z > bus.transform.position.z + 100);
	}

	[Fact]
	public void AVehicleChangesToTheNextLaneInItsTime ()
	{
		ToRun ();
		// Lane changes are switched off on every vehicle first, so only the two re-enabled below
		// can move sideways.
		foreach (GameObject v in Vehicles)
			v.GetComponent<sideways_lerp> ().enabled = false;
		GameObject car = Ahead (0, 2000, 6);
		car.GetComponent<sideways_lerp> ().enabled = true;
		// a car whose time has not come keeps its lane; a barrier far to the side does not block
		GameObject other = Ahead (3, 2030, -2);
		other.GetComponent<sideways_lerp> ().enabled = true;
		other.GetComponent<sideways_lerp> ().time = -1000;
		Wall (car.transform.position + new Vector3 (-40, 0, 500), new Vector3 (1, 3, 2000));
		Type ("frames 1200");
		// After 1200 frames the first vehicle still holds x 6. By 2700 frames it has moved to
		// about 2, while the second stays at -2.
		Assert.Equal (6, car.transform.position.x);
		Type ("frames 1500");
		Assert.Equal (2, car.transform.position.x, 2);
		Assert.Equal (-2, other.transform.position.x);
	}

	[Fact]
	public void TheRoadNeverRunsOut ()
	{
		ToRun ();
		Type ("axis Vertical 1");
		Drive (40);
		Assert.True (bus.transform.position.z > 2000);
		float end = 0;
		// Only segments still present are counted. Their furthest end must lie more than 100
		// beyond the bus.
		foreach (GameObject s in new[] { GameObject.Find ("segment0"), GameObject.Find ("segment1"), GameObject.Find ("segment2") })
			if (s != null)
				end = Mathf.Max (end, s.transform.position.z + Scenes.SegmentLength);
		Assert.True (end > bus.transform.position.z + 100);
	}

	[Fact]
	public void AFinishedSegmentMovesToTheEndOfTheRoadWhenMiddleIsSet ()
	{
		ToRun ();
		EnvironmentGenerate road = Find<EnvironmentGenerate> ("EnvironmentGenerator");
		GameObject first = GameObject.Find ("segment0");
		// middle stays true while no finished segment waits. Once one is queued, a frame
		// re-enables it at the far end and clears middle. The new z is -40 + 3 * SegmentLength,
		// for example 560 for a length of 200.
		EnvironmentGenerate.middle = true;
		Type ("frames 1");
		Assert.True (EnvironmentGenerate.middle);
		first.SetActive (false);
		road.fineshedprefab.Add (first);
		Type ("frames 1");
		Assert.False (EnvironmentGenerate.middle);
		Assert.True (first.activeSelf);
		Assert.Equal (-40 + 3 * Scenes.SegmentLength, first.transform.position.z);
	}

	[Fact]
	public void FuelBurnsFasterAtHigherSpeed ()
	{
		ToRun ();
		// Each pair is a speed and its expected fulecoms: 0.1 below 60, 0.18 from 60 to below 120,
		// and 0.23 from 120. Both ends of each band are checked.
		foreach (float[] band in new[] { new[] { 30f, 0.1f }, new[] { 59f, 0.1f }, new[] { 60f, 0.18f }, new[] { 119f, 0.18f }, new[] { 120f, 0.23f } }) {
			pc.speed = band[0];
			Type ("frames 1");
			Assert.Equal (band[1], fuel.fulecoms);
		}
	}

	[Fact]
	public void LowFuelBlinksAFuelBoxRefillsAndAnEmptyTankEndsTheRun ()
	{
		ToRun ();
		Find<UnityEngine.UI.Image> ("fuel").fillAmount = 0.2f;
		// At 0.2 fuel the low-fuel renderer is off on the first frame and on 35 frames later.
		Type ("frames 1");
		Assert.False (GameObject.Find ("low_fuel").GetComponent<MeshRenderer> ().enabled);
		Type ("frames 35");
		Assert.True (GameObject.Find ("low_fuel").GetComponent<MeshRenderer> ().enabled);
		ClearRoad ();
		// A fuel box 15 ahead of the bus and 0.5 lower adds about 0.12 to 0.14 to the gauge and is
		// sent more than 200 ahead again.
		Box ("fuel_box").transform.position = bus.transform.position + new Vector3 (0, -0.5f, 15);
		float before = Fill ("fuel");
		Assert.Contains ("[sound] fuel_pickup", Type ("frames 90"));
		Assert.InRange (Fill ("fuel"), before + 0.12f, before + 0.14f);
		Assert.True (Box ("fuel_box").transform.position.z > bus.transform.position.z + 200);
		Find<UnityEngine.UI.Image> ("fuel").fillAmount = 0.001f;
		Type ("frames 60");
		Assert.True (playercontroller.fuelEmpty_bool);
		Assert.NotNull (GameObject.Find ("save_me"));
	}

	[Fact]
	public void MissedBoxesComeBackAhead ()
	{
		ToRun ();
		// A deactivated fuel box is active again within one frame, at least 250 ahead of the bus.
		Box ("fuel_box").SetActive (false);
		Type ("frames 1");
		Assert.True (Box ("fuel_box").activeSelf);
		Assert.True (Box ("fuel_box").transform.position.z >= bus.transform.position.z + 250);
		Find<repair_boxgenerator> ("repair_generator").Repairbox_Initialize ();
		// A repair box put level with the bus at x -6 is passed, and Box then finds none. After
		// reposTime_atv is set, the box is back more than 300 ahead within 610 frames.
		Box ("repair_box").transform.position = new Vector3 (-6, 1, bus.transform.position.z);
		Type ("frames 60");
		Assert.Null (Box ("repair_box"));
		Find<repair_boxgenerator> ("repair_generator").reposTime_atv = true;
		Type ("frames 610");
		Assert.True (Box ("repair_box").transform.position.z > bus.transform.position.z + 300);
	}
}
