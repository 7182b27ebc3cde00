/*
 * Plays runs into their endings: crashes that damage the bus, a repair box, pausing, an empty tank
 * with the save-me offer, the game over screen with its saved bests and exits, cash earned from
 * score, and the memory check. Hit clears the road, puts a vehicle 15 ahead, steps single frames
 * until a hit sound prints, then steps 40 more and returns all printed text. RunOutOfFuel nearly
 * empties the gauge and lets it drain. ToGameOver seeds both saved bests, drives, runs dry and
 * declines the offer, so every game-over test starts on the same screen.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class EndTests : Run
{
	string Hit (int car)
	{
		ClearRoad ();
		Ahead (car, 15);
		string printed = "";
		while (!printed.Contains ("[sound] hit"))
			printed += Type ("frames 1");
		// The 40 extra frames bring the hit's follow-up lines, such as the voice sound, into the
		// returned text.
		return printed + Type ("frames 40");
	}

	[Fact]
	public void HeadOnHitsDamageTheBusARepairBoxRepairsAndTheThirdHitEndsTheRun ()
	{
		ToRun ();
		Type ("axis Vertical 1", "frames 60");
		float speed = pc.speed;
		// Each Hit call uses another vehicle index, so every crash is with a vehicle that has not
		// been hit yet.
		string printed = Hit (0);
		Assert.Contains ("[sound] hit\n[sound] hit_voice", printed.Replace ("\r", ""));
		Assert.True (pc.speed < speed);
		// One hit drops the damage gauge from full to about 0.72-0.75, with the glass crack at
		// half alpha and the dented texture.
		Assert.InRange (Fill ("damage"), 0.72f, 0.75f);
		Assert.Equal (0.5f, Find<UnityEngine.UI.Image> ("glass_crack").color.a);
		Assert.Equal ("bus1_dented", pc.mr.sharedMaterial.mainTexture.name);
		// This child of the hit vehicle is hidden right after the crash and shown again 60 frames
		// later, when the vehicle is also back more than 100 ahead of the bus.
		GameObject hit = Vehicles[0].transform.GetChild (1).GetChild (0).gameObject;
		Assert.False (hit.activeSelf);
		float crack = Find<SpriteRenderer> ("crack_sprite").color.a;
		Type ("frames 60");
		Assert.True (Find<SpriteRenderer> ("crack_sprite").color.a > crack);
		Assert.True (hit.activeSelf);
		Assert.True (Vehicles[0].transform.position.z > bus.transform.position.z + 100);

		Hit (1);
		Type ("frames 30");
		// A second hit leaves about 0.22-0.25 and the wrecked texture.
		Assert.InRange (Fill ("damage"), 0.22f, 0.25f);
		Assert.Equal ("bus1_wrecked", pc.mr.sharedMaterial.mainTexture.name);
		ClearRoad ();
		// The repair box is put 15 ahead of the bus and 0.5 lower so that the bus drives into it.
		// Afterwards pc.cnt reads 1, the texture goes back to dented, and the gauge rises to about
		// 0.75-0.78.
		Box ("repair_box").transform.position = bus.transform.position + new Vector3 (0, -0.5f, 15);
		Assert.Contains ("[sound] repair_pickup", Type ("frames 60"));
		Assert.Equal (1, pc.cnt);
		Assert.Equal ("bus1_dented", pc.mr.sharedMaterial.mainTexture.name);
		Type ("frames 60");
		Assert.InRange (Fill ("damage"), 0.75f, 0.78f);

		Hit (2);
		Type ("frames 30");
		Assert.InRange (Fill ("damage"), 0.22f, 0.25f);
		// At about 0.22-0.25 damage there is still no save-me offer; only the next hit brings the
		// gauge to 0 and opens it.
		Assert.Null (GameObject.Find ("save_me"));
		Hit (3);
		Assert.Equal (0f, Fill ("damage"));
		Assert.NotNull (GameObject.Find ("save_me"));
	}

	[Fact]
	public void ABarrierBesideTheBusIsNoVehicle ()
	{
		ToRun ();
		ClearRoad ();
		// A wall 1.5 to the side of the bus stays active, and pc.cnt stays 0 after 60 frames,
		// unlike a hit vehicle.
		GameObject wall = Wall (bus.transform.position + new Vector3 (1.5f, 0, 0), new Vector3 (1, 3, 4));
		Type ("frames 60");
		Assert.True (wall.activeSelf);
		Assert.Equal (0, pc.cnt);
	}

	[Fact]
	public void PauseByButtonEscapeAndFocus ()
	{
		ToRun ();
		ClearRoad ();
		// The bus's z is read one frame after pausing and must not change in 30 more frames. The
		// continue panel replaces the pause button.
		Type ("click pause pause_btn", "frames 1");
		float z = bus.transform.position.z;
		Type ("frames 30");
		Assert.Equal (z, bus.transform.position.z);
		Assert.NotNull (GameObject.Find ("continue"));
		Assert.Null (GameObject.Find ("pause_button"));
		Type ("click pause con_btn", "frames 30");
		Assert.True (bus.transform.position.z > z);
		Assert.Null (GameObject.Find ("continue"));
		// Escape toggles Time.timeScale between 0 and 1; losing focus sets it to 0, and retry
		// reloads the car scene with timeScale back at 1.
		Type ("key Escape", "frames 1");
		Assert.Equal (0, Time.timeScale);
		Type ("key Escape", "frames 1");
		Assert.Equal (1, Time.timeScale);
		Type ("focus", "frames 1");
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("[scene] car", Type ("click pause retry_btn", "frames 1"));
		Assert.Equal (1, Time.timeScale);
		Type ("click pause pause_btn", "frames 1");
		Assert.Contains ("[scene] menu", Type ("click pause menu_btn", "frames 1"));
	}

	void RunOutOfFuel ()
	{
		// Setting the gauge to 0.001 and stepping 60 frames is expected to drain it and open the
		// save-me offer.
		Find<UnityEngine.UI.Image> ("fuel").fillAmount = 0.001f;
		Type ("frames 60");
	}

	void ToGameOver (float best)
	{
		// Both bests are saved before the game starts, so the game over screen compares the run
		// against them.
		ToRun ("Day", () => {
			ObscuredPrefs.SetFloat ("HighScore", best);
			ObscuredPrefs.SetFloat ("bestDistance", best);
		});
		Type ("axis Vertical 1");
		Drive (8);
		RunOutOfFuel ();
		Assert.NotNull (GameObject.Find ("save_me"));
		// The first save-me offer costs 5000, shown with the leading space the game's texts use.
		Assert.Equal (" 5000", Text ("save_me_price"));
		Type ("click ui No_btn", "frames 60");
	}

	[Fact]
	public void TheGameOverScreenShowsTheRunAndKeepsABetterScore ()
	{
		ToGameOver (0);
		// The distance object's dis is multiplied by 1000 and formatted with F0, and the score is
		// twice (int)pc.dis. For example, dis 0.8123 shows " 812" and pc.dis 406.7 scores " 812".
		float distance = Find<distance_display> ("distance").dis * 1000;
		string score = " " + ((int)pc.dis * 2);
		Assert.Equal (" " + distance.ToString ("F0"), Text ("distance_travelled"));
		Assert.Equal (score, Text ("big_score"));
		Assert.Equal (" " + distance.ToString ("F0"), Text ("best_distance"));
		Assert.Equal (" " + Find<distance_display> ("distance").thisgame_cash, Text ("run_cash"));
		Assert.NotNull (GameObject.Find ("high_score"));
		// HighScore keeps that score as a float, and bestDistance keeps the unrounded distance.
		Assert.Equal (float.Parse (score), ObscuredPrefs.GetFloat ("HighScore"));
		Assert.Equal (distance, ObscuredPrefs.GetFloat ("bestDistance"));
	}

	[Fact]
	public void AScoreThatIsNotBetterIsNotKept ()
	{
		// With both bests at 1000000 the run cannot beat them, so play again shows without the
		// high score label, and the saved values and best text stay at 1000000.
		ToGameOver (1000000);
		Assert.NotNull (GameObject.Find ("play_again"));
		Assert.Null (GameObject.Find ("high_score"));
		Assert.Equal (1000000f, ObscuredPrefs.GetFloat ("HighScore"));
		Assert.Equal (" 1000000", Text ("best_distance"));
	}

	[Theory]
	[InlineData ("click ui Playagain", "car")]
	[InlineData ("click ui menu_Bn", "menu")]
	[InlineData ("click ui Shop_Btn", "shop")]
	[InlineData ("click ui Submit_btn", "submit_screen")]
	[InlineData ("key Escape", "menu")]
	public void TheGameOverScreenLeadsOn (string command, string scene)
	{
		ToGameOver (0);
		// Each command is followed by one frame, in which the load of the named scene must print.
		Assert.Contains ("[scene] " + scene, Type (command, "frames 1"));
	}

	[Fact]
	public void SaveMeWithEnoughCashGoesOnAndDoublesThePrice ()
	{
		// Starting with 20000 cash, yes costs 5000 and leaves 15000, refills the tank to about 1
		// and lets the bus move on; the next offer costs 10000.
		ToRun ("Day", () => ObscuredPrefs.SetInt ("Cash", 20000));
		RunOutOfFuel ();
		Type ("click ui yes_btn", "frames 30");
		Assert.Null (GameObject.Find ("save_me"));
		Assert.Equal (15000, playerCash_script.Totalcash);
		Assert.Equal (1f, Fill ("fuel"), 1);
		float z = bus.transform.position.z;
		Drive (1);
		Assert.True (bus.transform.position.z > z);
		RunOutOfFuel ();
		Assert.Equal (" 10000", Text ("save_me_price"));
	}

	[Fact]
	public void SaveMeWithTooLittleCashEndsTheRun ()
	{
		// With 100 cash the yes button cannot pay 5000, so the offer closes into the game over
		// screen and cash stays 100.
		ToRun ();
		RunOutOfFuel ();
		Type ("click ui yes_btn", "frames 30");
		Assert.Null (GameObject.Find ("save_me"));
		Assert.NotNull (GameObject.Find ("play_again"));
		Assert.Equal (100, playerCash_script.Totalcash);
	}

	[Fact]
	public void EachFiveThousandPointsEarnAHundredCash ()
	{
		ToRun ();
		distance_display score = Find<distance_display> ("score");
		// The score is twice the distance, so a jump of 2400 gives about 4800 points and no cash,
		// while 200 more passes 5000 and pays 100. Sixty further frames must not pay again.
		bus.transform.position += new Vector3 (0, 0, 2400);
		Type ("frames 2");
		Assert.Equal (0, score.thisgame_cash);
		bus.transform.position += new Vector3 (0, 0, 200);
		Type ("frames 2");
		Assert.Equal (100, score.thisgame_cash);
		Type ("frames 60");
		Assert.Equal (100, score.thisgame_cash);
	}

	[Fact]
	public void AValueAlteredInMemoryMakesTheGameQuit ()
	{
		ToRun ();
		// The cheat command must print a line containing altered in memory and request quit within
		// two frames.
		Assert.Contains ("altered in memory", Type ("cheat 1", "frames 2"));
		Assert.True (Engine.QuitRequested);
	}
}
