// The run's scene (car and night_car): the six buses, the road, the traffic, the pickups and
// the run's screens, with the values (speeds, sizes, lanes) that this example chooses.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	// Bus Bus_Lvl_00N tops out at TopSpeed + 10 * (N - 1).
	public const float DefaultSpeed = 30f, TopSpeed = 140f, BusX = 2f, BusY = 1.5f;
	/// <summary>
	/// A segment of 120 holds exactly six tiles of 20.
	/// </summary>
	public const float SegmentLength = 120f, TileLength = 20f;

	/// <summary>
	/// Adds a Collider sized x by y by z; trigger decides whether it is a trigger or a solid box.
	/// </summary>
	static Collider Box (GameObject go, float x, float y, float z, bool trigger)
	{
		Collider c = go.AddComponent<Collider> ();
		c.size = new Vector3 (x, y, z);
		c.isTrigger = trigger;
		return c;
	}

	/// <summary>
	/// The renderer's localSize becomes the size of its bounds, centred on the object and scaled
	/// with its transform.
	/// </summary>
	static T Shape<T> (GameObject go, float x, float y, float z) where T : Renderer, new()
	{
		T r = go.AddComponent<T> ();
		r.localSize = new Vector3 (x, y, z);
		return r;
	}

	static void Run ()
	{
		// Made first, because the repair generator, the traffic generator and every bus are handed
		// this same activate_player.
		activate_player ap = Obj ("activate_player").AddComponent<activate_player> ();
		// The fuel bar is 200 by 20 at screen position (100, 440) and carries the "fuel" tag.
		GameObject fuelObj = Ui ("fuel", null, 100, 440, 200, 20);
		fuelObj.tag = "fuel";
		fuel fl = fuelObj.AddComponent<fuel> ();
		fl.fuelimg = fuelObj.AddComponent<Image> ();
		// The LOW FUEL text sits at (0, 3, 20) with the fuel_txt tag.
		GameObject lowFuel = At (Obj ("low_fuel", null, "fuel_txt"), 0, 3, 20);
		lowFuel.AddComponent<MeshRenderer> ();
		lowFuel.AddComponent<TextMesh> ().text = "LOW FUEL";

		// the run's screens
		ui u = Obj ("ui").AddComponent<ui> ();
		u.Btn = Picture ("play_again", null).gameObject;
		u.menu = Picture ("menu", null).gameObject;
		u.shop_btn = Picture ("shop", null).gameObject;
		u.back_ground = Ui ("game_over");
		u.im = u.back_ground.AddComponent<Image> ();
		u.dis_travelled = Label ("distance_travelled", u.back_ground, "");
		u.score_txt = Label ("score_text", u.back_ground, "");
		u.Big_scoretxt = Label ("big_score", u.back_ground, "");
		u.bestDistxt = Label ("best_distance", u.back_ground, "");
		u.cash_txt = Label ("run_cash", u.back_ground, "");
		u.Highscore_img = Ui ("high_score", u.back_ground);
		// The high score image is enlarged to 1.5 times in x and y under the game over screen.
		u.Highscore_img.transform.localScale = new Vector3 (1.5f, 1.5f, 1);
		u.scoreDisplay_box = Ui ("score_box");
		u.yourscore = Ui ("your_score");
		u.saveme_obj = Ui ("save_me");
		u.save_cashtxt = Label ("save_me_price", u.saveme_obj, "");
		u.dt = Distance ("distance", false);
		// Both displays use distance_display; the score flag is the only difference between the
		// distance display and the score display.
		u.sc = Distance ("score", true);
		u.score = u.sc.gameObject;
		GameObject banner = Label ("travelled", null, "").gameObject;
		banner.GetComponent<RectTransform> ().offsetMin = new Vector2 (-170, 0);
		GameObject bonusText = At (Obj ("textmesh", null, "txtmesh"), BusX, 3, 15);
		bonusText.AddComponent<TextMesh> ();
		bonusText.AddComponent<text_animation> ();
		Obj ("textmesh_enable").AddComponent<textmesh_enable> ();
		pause_menuspt pause = Obj ("pause").AddComponent<pause_menuspt> ();
		pause.gam = new GameObject[] { Ui ("continue"), Ui ("retry"), Ui ("main_menu") };
		// The three pause screen buttons start hidden.
		foreach (GameObject g in pause.gam)
			g.SetActive (false);
		pause.pause_screnBtn = Ui ("pause_button");
		pause.gameovr_screen = u.back_ground;
		Obj ("speed").AddComponent<speed_meter> ().speed = Label ("speed_text", null, "");
		Obj ("speedometer").AddComponent<speedmeter_pinspt> ().spmet_niddle = Ui ("needle");
		Obj ("touch_buttons").AddComponent<touch_btnSct> ();
		GameObject topSpeed = Label ("top_speed", null, "TOP SPEED").gameObject;
		topSpeed.GetComponent<RectTransform> ().offsetMin = new Vector2 (-160, 0);
		GameObject smoke = Obj ("smoke");
		Image glass = Picture ("glass_crack", null);
		// Adds the cash label with its playerCash_script, as the shop and map scenes do.
		Cash ();

		// damage and pickups
		damagemeter dm = Ui ("damage").AddComponent<damagemeter> ();
		dm.damageimg = dm.gameObject.AddComponent<Image> ();
		dm.repairbox_generator = Obj ("repair_generator").AddComponent<repair_boxgenerator> ();
		dm.repairbox_generator.ap = ap;
		// Each pickup is built once and made a prefab, and only that object is handed to its
		// generator.
		dm.repairbox_generator.repair_box = Pickup ("repair_box").AddComponent<repair_pickup> ().gameObject;
		Obj ("fuel_generator").AddComponent<fuelBox_generator> ().F_Box = Pickup ("fuel_box").AddComponent<fuelPickUp> ().gameObject;

		// camera, with the trigger that meets tiles and vehicles behind the bus and the cube that
		// missed boxes touch; both keep their place below and behind the tilted camera
		GameObject cam = At (Obj ("Main Camera", null, "MainCamera"), 0, BusY + 1.4f, -6.4f);
		cam.transform.rotation = Quaternion.Euler (23.5f, 0, 0);
		cam.AddComponent<Camera> ();
		cam.AddComponent<carCamera> ();
		// Follow puts road_trigger at the camera's position plus (0, -2, -15), which is world (0,
		// 0.9, -21.4), as a 20 by 6 by 2 trigger.
		GameObject loop = Follow ("road_trigger", cam, -15, 2, null);
		GameObject crack = Obj ("crack_sprite");
		camera_effects effects = crack.AddComponent<camera_effects> ();
		effects.cam = cam.GetComponent<Camera> ();
		effects.sr = crack.AddComponent<SpriteRenderer> ();
		effects.sr.sprite = new Sprite ("glass_crack");
		// The cube lands at world (0, 0.9, -10.4), with a depth of 1 and the "cube" tag.
		Follow ("cube", cam, -4, 1, "cube");
		Obj ("sign").AddComponent<txt_script> ();

		// the road: segments of six tiles, each tile's ground collider two levels under it
		GameObject road = Obj ("EnvironmentGenerator");
		EnvironmentGenerate eg = road.AddComponent<EnvironmentGenerate> ();
		eg.segmentlength = SegmentLength;
		// The road_trigger carries environmentloop and is given this same generator.
		loop.AddComponent<environmentloop> ().eg = eg;
		// The three segments start at z -40, 80 and 200, with tile centres at local z 10 to 110.
		// EnvironmentGenerate's Start then finds its first free end at 200 + 120 = 320.
		for (int s = 0; s < 3; s++) {
			GameObject segment = At (Obj ("segment" + s, road), 0, 0, -40 + SegmentLength * s);
			for (int t = 0; t < 6; t++) {
				GameObject tile = At (Obj ("tile" + t, segment), 0, 0, TileLength / 2 + TileLength * t);
				// The collider sits on tile > road > ground, two levels under the tile, as a 16 by
				// 1 by 20 box tagged groundcollision, with its top at the tile's height.
				Box (At (Obj ("ground", Obj ("road", tile), "groundcollision"), 0, -0.5f, 0), 16, 1, TileLength, false);
			}
		}

		// traffic
		NewAIGenerator ai = Obj ("AIGenerator").AddComponent<NewAIGenerator> ();
		ai.ap = ap;
		// Eight vehicles with speeds 8 + (i % 3) * 2, which gives 8, 10, 12, 8, 10, 12, 8, 10.
		ai.vehicles = new GameObject[8];
		for (int i = 0; i < ai.vehicles.Length; i++)
			ai.vehicles[i] = Vehicle ("car" + i, 8 + i % 3 * 2);

		// the six buses, the one chosen in the shop wakes
		ap.activate = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			// All six buses start inactive at (2, 1.5, 0) with the Player tag.
			GameObject bus = At (Obj ("Bus_Lvl_00" + (i + 1), null, "Player"), BusX, BusY, 0);
			bus.SetActive (false);
			bus.AddComponent<Rigidbody> ();
			playercontroller pc = bus.AddComponent<playercontroller> ();
			pc.defaultspeed = pc.speed = DefaultSpeed;
			// Bus i tops out at 140 + 10 * i, so the sixth bus reaches 190.
			pc.TopSpeed = TopSpeed + 10 * i;
			pc.sideways_tiltingspeed = new float[] { 3f, 7.5f, 15f };
			// The collider is 2 high while the visible body is 3 high; both are 2.5 wide and 10
			// long.
			Box (Obj ("body_collider", bus), 2.5f, 2, 10, false);
			pc.bus_body = Obj ("bus_body", bus);
			pc.mr = Shape<MeshRenderer> (pc.bus_body, 2.5f, 3, 10);
			pc.mr.sharedMaterial = new Material ("bus" + (i + 1));
			pc.player_materialsTex = new Texture[] {
				new Texture ("bus" + (i + 1) + "_clean"), new Texture ("bus" + (i + 1) + "_dented"), new Texture ("bus" + (i + 1) + "_wrecked")
			};
			foreach (string w in new string[] { "wheel_fl", "wheel_fr", "wheel_bl", "wheel_br" })
				pc.WheelsRotation.Add (Obj (w, bus));
			// Every bus shares the same smoke, TOP SPEED label, glass crack image, ui, pause menu
			// and activate_player.
			pc.partical_effect = smoke;
			pc.topspeed_mesh = topSpeed;
			pc.glass_crack = glass;
			pc.UI = u;
			pc.pause = pause;
			pc.player_activate = ap;
			ap.activate[i] = bus;
		}
	}

	static distance_display Distance (string name, bool score)
	{
		Text text = Label (name, null, "");
		distance_display d = text.gameObject.AddComponent<distance_display> ();
		d.distance_img = text;
		d.score = score;
		return d;
	}

	// A trigger box across the road at a fixed place from the camera, in the world's axes.
	static GameObject Follow (string name, GameObject cam, float back, float depth, string tag)
	{
		GameObject go = Obj (name, cam, tag);
		// The world position set here replaces the zero local position from Obj, so the offset
		// runs along the world's axes rather than the tilted camera's own axes.
		go.transform.position = cam.transform.position + new Vector3 (0, -2, back);
		go.AddComponent<Rigidbody> ();
		Box (go, 20, 6, depth, true);
		return go;
	}

	static GameObject Pickup (string name)
	{
		// The box sits at y 1 as a 2 by 2 by 2 trigger, with a renderer of the same size.
		GameObject box = At (Obj (name), 0, 1, 0);
		Box (box, 2, 2, 2, true);
		Shape<MeshRenderer> (box, 2, 2, 2);
		Engine.MakePrefab (box);
		return box;
	}

	// root (AI) > body, model > car_collider (hit) > bonuscollider (close call), shadow
	static GameObject Vehicle (string name, float speed)
	{
		GameObject root = At (Obj (name, null, "AI"), 0, 1, 0);
		AIMovement move = root.AddComponent<AIMovement> ();
		move.AIspeed = speed;
		move.xlen = 2.5f;
		root.AddComponent<sideways_lerp> ();
		Shape<MeshRenderer> (Obj ("body", root), 2.5f, 2, 8);
		// The car_collider sits two levels under the root (root > model > car_collider), which is
		// where NewAIGenerator looks for a hidden hit collider to show again.
		GameObject hit = Obj ("car_collider", Obj ("model", root));
		Box (hit, 2.5f, 2, 8, false);
		Shape<MeshRenderer> (hit, 2.5f, 2, 8);
		// The close-call trigger is 6 wide and 4 long, wider than the 2.5-wide car but shorter
		// than it.
		Box (Obj ("bonuscollider", hit), 6, 2, 4, true).gameObject.AddComponent<bouns_script> ();
		Shape<SpriteRenderer> (Obj ("shadow", hit), 2.5f, 0.1f, 8);
		return root;
	}
}
