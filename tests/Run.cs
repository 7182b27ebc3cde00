// A run reached as a user reaches it: menu, start, shop, play, Day or Night.
using System;
using UnityEngine;
using UnityEngine.UI;

public abstract class Run : Play
{
	protected playercontroller pc;
	protected GameObject bus;

	protected void ToRun (string map = "Day", Action before = null)
	{
		ToMenu (before);
		// Two frames after each click let the next scene load before its buttons are clicked.
		Type ("click menu_input start_btn", "frames 2", "click shop play_btn", "frames 2", "click select_map " + map, "frames 2");
		bus = GameObject.FindGameObjectWithTag ("Player");
		pc = bus.GetComponent<playercontroller> ();
	}

	protected static GameObject[] Vehicles { get { return Find<NewAIGenerator> ("AIGenerator").vehicles; } }

	// Every vehicle to the far lane, away from the bus.
	protected static void ClearRoad ()
	{
		foreach (GameObject v in Vehicles)
			v.transform.position = new Vector3 (-6, 1, v.transform.position.z);
	}

	// A vehicle in the bus's lane, distance ahead.
	protected GameObject Ahead (int car, float distance, float lane = Scenes.BusX)
	{
		GameObject v = Vehicles[car];
		// Height 1 in the given lane; by default that is the bus's own lane.
		v.transform.position = new Vector3 (lane, 1, bus.transform.position.z + distance);
		return v;
	}

	// Drives for the seconds with the road kept clear.
	protected string Drive (int seconds)
	{
		string printed = "";
		for (int i = 0; i < seconds; i++) {
			// The road is cleared once per second of frames, not every frame.
			ClearRoad ();
			printed += Type ("frames 60");
		}
		return printed;
	}

	// A barrier that is no vehicle: a solid box with a MeshRenderer.
	protected static GameObject Wall (Vector3 at, Vector3 size)
	{
		GameObject wall = new GameObject ("barrier");
		wall.transform.position = at;
		// A collider of the given size and a MeshRenderer, with none of a vehicle's components.
		wall.AddComponent<Collider> ().size = size;
		wall.AddComponent<MeshRenderer> ();
		return wall;
	}

	/// <summary>
	/// Boxes are instantiated from prefabs, so their names end in (Clone).
	/// </summary>
	protected static GameObject Box (string name) { return GameObject.Find (name + "(Clone)"); }

	protected static string Text (string name) { return Find<Text> (name).text; }
	protected static float Fill (string name) { return Find<Image> (name).fillAmount; }
}
