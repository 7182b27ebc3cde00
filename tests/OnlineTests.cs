/*
 * Submits scores and opens the leaderboard against a score server started in this process. The
 * server stores rows in a temporary file, one tab-separated line each of day, game, player name,
 * phone and score. Saved writes such rows before a test, with today and yesterday turned into
 * dates. Received polls the file until enough rows exist. Disposing stops the server, deletes the
 * file and then runs the inherited cleanup.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using UnityEngine;
using Xunit;

// The score server stand-in on a free port, reached through the proxy setting.
public class OnlineTests : Run, IDisposable
{
	/// <summary>
	/// GetTempFileName creates the file, so it already exists and is empty before any score
	/// arrives.
	/// </summary>
	readonly string scores = Path.GetTempFileName ();
	ScoreServer server;

	public OnlineTests ()
	{
		server = new ScoreServer (0, scores);
		server.Start ();
		// Every HttpClient request that has no proxy of its own goes to the local server through
		// this default.
		HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:" + server.Port);
	}

	void IDisposable.Dispose ()
	{
		server.Stop ();
		File.Delete (scores);
		// This is the inherited Dispose, which fails the test if any printed line contains
		// Exception.
		Dispose ();
	}

	/// <summary>
	/// The local date is written as yyyy-MM-dd, the form the server's rows are compared against.
	/// </summary>
	static string Day (int offset) { return DateTime.Now.Date.AddDays (offset).ToString ("yyyy-MM-dd"); }

	void Saved (params string[] rows)
	{
		for (int i = 0; i < rows.Length; i++)
			rows[i] = rows[i].Replace ("today", Day (0)).Replace ("yesterday", Day (-1)).Replace (' ', '\t');
		File.WriteAllLines (scores, rows);
	}

	string[] Received (int count)
	{
		// Waits up to 100 times 50 ms, about 5 seconds, for count rows and then returns whatever
		// is there. With count 0 it returns at once.
		for (int i = 0; i < 100 && File.ReadAllLines (scores).Length < count; i++)
			Thread.Sleep (50);
		return File.ReadAllLines (scores);
	}

	void ToSubmit ()
	{
		ToRun ();
		// After 300 frames the Submit button on the game over screen opens the submit screen.
		Type ("frames 300", "click ui Submit_btn", "frames 2");
	}

	[Fact]
	public void AScoreSentFromTheGameOverScreenIsOnTodaysBoardWithThePhoneMasked ()
	{
		ToSubmit ();
		string score = Text ("your_score");
		Type ("click touch InputPlayer_name", "type Alice", "frames 1", "click touch PhoneNum_name", "type 9876543210", "frames 1");
		Assert.Contains ("[scene] leaderBoard", Type ("click touch Submit"));
		// The server row holds the full phone. Only the board masks it, keeping the first two and
		// last two digits, so 9876543210 shows as 98xxxxxx10.
		Assert.Equal (Day (0) + "\tbusracer\tAlice\t9876543210\t" + score, Received (1)[0]);
		Type ("frames 2");
		Assert.Equal ("Alice", Text ("rank1_name"));
		Assert.Equal ("98xxxxxx10", Text ("rank1_phone"));
		Assert.Equal (score, Text ("rank1_score"));
		Assert.Contains ("[scene] menu", Type ("touch back", "frames 1"));
	}

	[Fact]
	public void TheScreenButtonsTakeNameAndPhoneFromTheKeyboard ()
	{
		ToSubmit ();
		// Typing 11 digits keeps the first 10. Submitting without a name prints a prompt and shows
		// a panel until ok is touched.
		Type ("touch input_box", "frames 1", "type Al", "frames 1", "touch phone_box", "frames 1", "type 98765432109", "frames 1");
		Assert.Equal ("9876543210", Text ("phone_text"));
		Assert.Contains ("please enter your name", Type ("touch sub_btn", "frames 2"));
		Assert.NotNull (GameObject.Find ("notext"));
		Type ("touch ok_button", "frames 2");
		Assert.Null (GameObject.Find ("notext"));
		Type ("touch input_box", "frames 1", "type Alice", "frames 1", "touch sub_btn", "frames 2");
		Assert.NotNull (GameObject.Find ("submitted"));
		Assert.Null (GameObject.Find ("enter_details"));
		Assert.Contains ("\tAlice\t9876543210\t", Received (1)[0]);
	}

	[Fact]
	public void AShortNameOrPhoneIsNotSent ()
	{
		ToSubmit ();
		Type ("click touch InputPlayer_name", "type Alice", "frames 1", "click touch PhoneNum_name", "type 987654321", "frames 1");
		// A 9-digit phone is refused with a panel that is gone 50 frames later, and no row reaches
		// the file.
		Assert.Contains ("PleaseEnter", Type ("click touch Submit", "frames 1"));
		Assert.NotNull (GameObject.Find ("enter_valid"));
		Type ("frames 50");
		Assert.Null (GameObject.Find ("enter_valid"));
		Assert.Empty (Received (0));
		Assert.Contains ("[scene] menu", Type ("key Escape", "frames 1"));
	}

	[Theory]
	[InlineData (500, false)]
	[InlineData (501, true)]
	[InlineData (6000, true)]
	[InlineData (6001, false)]
	public void OnlyAScoreInsideTheDistanceWindowIsSent (int score, bool sent)
	{
		ToSubmit ();
		// With checkdis at 2000 only scores from 501 to 6000 inclusive are sent; 500 and 6001 are
		// refused.
		distance_display.checkdis = 2000;
		Type ("click touch InputPlayer_name", "type Alice", "frames 1", "click touch PhoneNum_name", "type 9876543210", "frames 1");
		distance_display.gameover_score = score;
		Type ("touch sub_btn", "frames 2");
		Assert.Equal (sent, GameObject.Find ("submitted") != null);
		// A refused score waits 300 ms, so any late request would have written a row before the
		// count is checked.
		Thread.Sleep (sent ? 0 : 300);
		Assert.Equal (sent ? 1 : 0, Received (sent ? 1 : 0).Length);
	}

	[Fact]
	public void WithoutTheServerTheNoInternetPanelShows ()
	{
		// With the server stopped before the submit, the request fails, and no_internet replaces
		// the input box; its ok button loads the exit scene.
		server.Stop ();
		ToSubmit ();
		Type ("click touch InputPlayer_name", "type Alice", "frames 1", "click touch PhoneNum_name", "type 9876543210", "frames 1", "touch sub_btn", "frames 2");
		Assert.NotNull (GameObject.Find ("no_internet"));
		Assert.Null (GameObject.Find ("input_box"));
		Assert.Contains ("[scene] exit", Type ("touch internet_ok", "frames 1"));
	}

	[Fact]
	public void TodaysBoardIsTheBestTenHighestFirstAndYesterdaysWinnerIsShown ()
	{
		// Only today's busracer rows count, so yesterday's row and the other game's row stay off
		// the board. Of the 12 candidates the best ten remain, which drops 50 and 10 and leaves A1
		// at 100 in tenth place.
		Saved ("yesterday busracer Winner 9123456780 99999", "today othergame Other 1111111111 88888",
			"today busracer A1 1200000001 100", "today busracer A2 1200000002 1200", "today busracer A3 1200000003 300",
			"today busracer A4 1200000004 400", "today busracer A5 1200000005 50", "today busracer A6 1200000006 600",
			"today busracer A7 1200000007 700", "today busracer A8 1200000008 800", "today busracer A9 1200000009 900",
			"today busracer B1 12345 1000", "today busracer B2 1234 1100", "today busracer B3 1200000012 10");
		ToMenu ();
		Type ("click menu_input submit_btn", "frames 3");
		Assert.Equal ("A2", Text ("rank1_name"));
		Assert.Equal ("12xxxxxx02", Text ("rank1_phone"));
		Assert.Equal ("1200", Text ("rank1_score"));
		// Shorter phones are masked another way: four digits stay as they are, and five show only
		// the middle one as x.
		Assert.Equal ("1234", Text ("rank2_phone"));
		Assert.Equal ("12x45", Text ("rank3_phone"));
		Assert.Equal ("A1", Text ("rank10_name"));
		Assert.Equal ("Winner", Text ("winner_name"));
		Assert.Equal ("91xxxxxx80", Text ("winner_phone"));
		Assert.Equal ("Winner", Text ("winner_title"));
	}

	[Fact]
	public void WhenTheContestIsOverNoWinnerIsShown ()
	{
		Saved ("today busracer A1 1200000001 100");
		ToMenu ();
		// With no row from yesterday the board prints a line containing OVER! and hides the winner
		// panel, while today's board still fills.
		Assert.Contains ("OVER!", Type ("click menu_input submit_btn", "frames 3"));
		Assert.Null (GameObject.Find ("yesterday_winner"));
		Assert.Equal ("A1", Text ("rank1_name"));
	}
}
