// The scenes, filled in code with only the objects, names, tags and field values that the
// scripts look up or that a job shows. Clips, textures and sprites are named blank placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Build indices follow this order, so company_logo is index 0, the scene Game.Start begins
	/// with.
	/// </summary>
	public static readonly string[] Build = {
		"company_logo", "game_screen", "menu", "about", "help", "shop", "select_map", "car",
		"night_car", "leaderBoard", "submit_screen", "Achievments", "store", "exit"
	};

	/// <summary>
	/// Gives each scene name its objects; a name not listed here, such as "exit", gets none.
	/// </summary>
	public static void Fill (string scene)
	{
		switch (scene) {
		case "company_logo":
			// The sound and achievement managers are made only in company_logo, the first scene,
			// which is where they are kept from.
			Keepers ();
			Menu (true);
			break;
		case "game_screen":
		case "about":
		case "help":
		case "Achievments":
			Menu (true);
			break;
		case "menu":
			Menu (false);
			break;
		case "shop":
			Shop ();
			break;
		case "select_map":
			SelectMap ();
			break;
		case "car":
		case "night_car":
			Run ();
			break;
		case "submit_screen":
			SubmitScreen ();
			break;
		case "leaderBoard":
			LeaderBoard ();
			break;
		case "store":
			close_script close = Obj ("store").AddComponent<close_script> ();
			close.cash_t = Label ("cash", null, "");
			close.gameObject.AddComponent<SIS.IAPListener> ();
			break;
		}
	}

	static GameObject Obj (string name, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject (name);
		if (parent != null) {
			go.transform.parent = parent.transform;
			// A child starts at its parent's origin until At or a world position moves it.
			go.transform.localPosition = Vector3.zero;
		}
		if (tag != null)
			go.tag = tag;
		return go;
	}

	static GameObject At (GameObject go, float x, float y, float z)
	{
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	// A UI element: a RectTransform of the given size at a screen position.
	static GameObject Ui (string name, GameObject parent = null, float x = 0, float y = 0, float w = 100, float h = 40)
	{
		GameObject go = Obj (name, parent);
		// The RectTransform is 100 by 40 by default, and At then sets its local position to (x, y,
		// 0).
		go.AddComponent<RectTransform> ().sizeDelta = new Vector2 (w, h);
		return At (go, x, y, 0);
	}

	static Text Label (string name, GameObject parent, string text)
	{
		Text t = Ui (name, parent).AddComponent<Text> ();
		t.text = text;
		return t;
	}

	static Image Picture (string name, GameObject parent)
	{
		return Ui (name, parent).AddComponent<Image> ();
	}

	static AudioClip Clip (string name) { return new AudioClip (name); }

	// Soundmanager and Achievement_manager, kept from company_logo on.
	static void Keepers ()
	{
		// Tagged soundManager, and it carries the scene's AudioListener.
		GameObject go = Obj ("SoundManager", null, "soundManager");
		go.AddComponent<AudioListener> ();
		Soundmanager sm = go.AddComponent<Soundmanager> ();
		sm.fuel_pickup_clip = Clip ("fuel_pickup");
		sm.hitsound_clip = Clip ("hit");
		sm.ButtonClick_sound = Clip ("button_click");
		sm.BusEngineSoundClip = Clip ("bus_engine");
		sm.RepairPickupSoundClip = Clip ("repair_pickup");
		sm.DayAmbientClip = Clip ("day_ambience");
		sm.NightAmbientClip = Clip ("night_ambience");
		sm.Ach_clip = Clip ("achievement");
		sm.Horn_clip = Clip ("horn");
		sm.BusSelection_Clip = Clip ("bus_selection");
		sm.Break_clip = Clip ("brake");
		sm.bg_clip = new AudioClip[] { Clip ("music") };
		sm.Bus_closeClip = new AudioClip[] { Clip ("close_call_whoosh"), Clip ("close_call_wow") };
		sm.PlayeraccidentClip = new AudioClip[] { Clip ("hit_voice_ouch"), Clip ("hit_voice_oh_no") };
		sm.SpeedClip = new AudioClip[] { Clip ("speed") };
		Obj ("AchievementManager").AddComponent<Achievement_manager> ();
	}

	// menu: the timer and Escape only, or the menu screen with its sliding settings buttons.
	static void Menu (bool menu)
	{
		menu_input mi = Obj ("menu_input").AddComponent<menu_input> ();
		// The sound manager always starts enabled for the menu input, in every scene that builds
		// it.
		mi.menu = menu;
		mi.soundManger_enable = true;
		if (menu)
			return;
		// Each off and on pair shares one 80 by 80 spot. The buttons stack at x 700 from y 400
		// down to y 100.
		mi.M_in = Ui ("music_off", null, 700, 400, 80, 80);
		mi.M_out = Ui ("music_on", null, 700, 400, 80, 80);
		mi.S_in = Ui ("sound_off", null, 700, 300, 80, 80);
		mi.S_out = Ui ("sound_on", null, 700, 300, 80, 80);
		mi.ShareBtn = Ui ("share", null, 700, 200, 80, 80);
		mi.about = Ui ("about", null, 700, 100, 80, 80);
	}

	static void Shop ()
	{
		GameObject buses = Obj ("Buses");
		movement m = buses.AddComponent<movement> ();
		shop_script shop = Obj ("shop").AddComponent<shop_script> ();
		shop.gameObject.AddComponent<shop_btns> ();
		shop.player_buses = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			// The shop buses are 20 apart along x, at 0, 20 and so on up to 100, all under
			// "Buses", which carries the movement script.
			shop.player_buses[i] = At (Obj ("Bus_Lvl_00" + (i + 1), buses), 20 * i, 0, 0);
			shop.player_buses[i].AddComponent<rotate> ();
		}
		// movement and shop_script share one buy button object.
		m.Buy_btn = shop.Buy_btn = Ui ("buy");
		m.Lock_btn = Ui ("lock");
		m.select_btn = Ui ("select");
		m.nocash_txt = Label ("nocash", null, "Not enough cash").gameObject;
		shop.ply_btn = Ui ("play");
		Cash ();
	}

	static void Cash ()
	{
		Obj ("player_cash").AddComponent<playerCash_script> ().cash_t = Label ("cash", null, "");
	}

	static void SelectMap ()
	{
		select_map map = Obj ("select_map").AddComponent<select_map> ();
		// The night map costs 5000.
		map.cost = 5000;
		map.nocash_txt = Label ("nocash", null, "Not enough cash").gameObject;
		map.nightBtn = Ui ("night").AddComponent<Button> ();
		// The night lock and the buy button for the night map are handed over together in this one
		// array.
		map.button = new GameObject[] { Ui ("night_lock"), Ui ("buy_night") };
		map.Loading = Label ("loading", null, "Loading...").gameObject;
		Cash ();
	}
}
