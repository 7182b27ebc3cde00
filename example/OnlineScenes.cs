// submit_screen and leaderBoard: entering name and phone, sending the score, today's board and
// yesterday's winner from the score server.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Shared by every Touchable call in the process and never reset here, so the next button's
	/// column carries on from earlier scenes.
	/// </summary>
	static int touchables;

	// A screen button touched through its GUITexture, each at its own place on the screen.
	static submit_button Touchable (string name, GameObject parent, string tag = null)
	{
		GameObject go = Ui (name, parent);
		if (tag != null)
			go.tag = tag;
		// The inset x is 10 + 60 * (count % 13), with y 10 and size 50 by 40. For example, the
		// third button made gets x 130, the 13th gets 730, and the 14th wraps back to 10.
		go.AddComponent<GUITexture> ().pixelInset = new Rect (10 + 60 * (touchables++ % 13), 10, 50, 40);
		return go.AddComponent<submit_button> ();
	}

	static void SubmitScreen ()
	{
		// Builds the menu_input object with its timer and Escape handling only, as the other plain
		// scenes do.
		Menu (true);
		SubmitScore submit = Obj ("SubmitScore").AddComponent<SubmitScore> ();
		submit.gameObject.AddComponent<internetping> ();
		submit.userNameParent = Ui ("enter_details");
		submit.finalLeaderboardPArent = Ui ("submitted");
		// The final leaderboard panel starts hidden, while the name and phone panel is shown.
		submit.finalLeaderboardPArent.SetActive (false);
		submit.noInternetObj = Label ("no_internet", null, "No internet connection").gameObject;
		submit.notext = Label ("notext", null, "Enter your name (4 letters or more) and phone number (10 digits)").gameObject;
		submit.TQ = Ui ("TQ");
		touch_script touch = Obj ("touch").AddComponent<touch_script> ();
		touch.sc = submit;
		touch.player_txt = Label ("name_text", submit.userNameParent, "");
		touch.phone_txt = Label ("phone_text", submit.userNameParent, "");
		touch.player_score = Label ("your_score", null, "");
		touch.EnterValid_gameObj = Label ("enter_valid", null, "Please enter a valid name and phone number").gameObject;
		touch.cheet_gameobj = Label ("cheat", null, "").gameObject;
		// The order matters, because buttons[0] and buttons[1] are read next as the name and phone
		// input boxes.
		submit_button[] buttons = {
			Touchable ("input_box", submit.userNameParent), Touchable ("phone_box", submit.userNameParent, "phoneinput_box"),
			Touchable ("sub_btn", submit.userNameParent), Touchable ("ok_button", submit.notext),
			Touchable ("internet_ok", submit.noInternetObj, "internet_ok"), Touchable ("internet_leaderboard", submit.noInternetObj, "internet_leaderboard"),
			Touchable ("ok", submit.finalLeaderboardPArent, "ok"), Touchable ("back", null, "back"), Touchable ("sub_back", null)
		};
		submit.nameInputbox = buttons[0].gameObject;
		submit.phoneInputbox = buttons[1].gameObject;
		GameObject nameMark = Label ("name_watermark", submit.userNameParent, "Your name").gameObject;
		GameObject phoneMark = Label ("phone_watermark", submit.userNameParent, "Phone number").gameObject;
		// Every button gets the same references to the score script, both text fields, both input
		// boxes and both watermarks.
		foreach (submit_button b in buttons) {
			b.submitscorescript = submit;
			b.playername = touch.player_txt;
			b.playernum = touch.phone_txt;
			b.nameInputbox = submit.nameInputbox;
			b.phoneInputbox = submit.phoneInputbox;
			b.watermark_name = nameMark;
			b.watermark_no = phoneMark;
		}
	}

	static void LeaderBoard ()
	{
		ToDayScore today = Obj ("today").AddComponent<ToDayScore> ();
		// Index i holds rank i + 1, so rank 1 is at index 0 and its labels are named rank1_name,
		// rank1_phone and rank1_score.
		today.UserName = new Text[10];
		today.PhoneNo = new Text[10];
		today.Score = new Text[10];
		for (int i = 0; i < 10; i++) {
			today.UserName[i] = Label ("rank" + (i + 1) + "_name", null, "");
			today.PhoneNo[i] = Label ("rank" + (i + 1) + "_phone", null, "");
			today.Score[i] = Label ("rank" + (i + 1) + "_score", null, "");
		}
		YesterDayScore yesterday = Obj ("yesterday").AddComponent<YesterDayScore> ();
		// The four winner labels are children of yesterday_winner, so hiding yestex hides them
		// all.
		yesterday.yestex = Ui ("yesterday_winner");
		yesterday.UserName = Label ("winner_name", yesterday.yestex, "");
		yesterday.PhoneNo = Label ("winner_phone", yesterday.yestex, "");
		yesterday.Score = Label ("winner_score", yesterday.yestex, "");
		yesterday.yesterdayWinner = Label ("winner_title", yesterday.yestex, "");
		// This back button takes the next column from the shared counter and does not start at the
		// left.
		Touchable ("back", null, "back");
	}
}
