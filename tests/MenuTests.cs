/*
 * Clicks and keys drive the splash, the menu and its screens, and the tests check the scene,
 * sound, link, ad and quit lines they print. Music and sound choices must survive a restart
 * through the prefs file. The Music and Sound prefs read 1 and 0 as on and 2 as off. The menu
 * restores both, while a screen without settings restores only sound.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void SplashShowsTheLogoThenTheGameScreenThenTheMenu ()
	{
		Start ();
		// The splash lasts 100 to 110 frames before game_screen loads, and that screen another 100
		// to 110 before the menu. The menu's first frame prints only its scene and the music line.
		Assert.DoesNotContain ("game_screen", Type ("frames 100"));
		Assert.Contains ("[scene] game_screen", Type ("frames 10"));
		Assert.DoesNotContain ("[scene] menu", Type ("frames 100"));
		Assert.Equal ("[scene] menu\n[sound] music\n", Type ("frames 10").Replace ("\r", ""));
	}

	[Theory]
	[InlineData ("start_btn", "shop")]
	[InlineData ("About_btn", "about")]
	[InlineData ("help_btn", "help")]
	[InlineData ("Achievments", "Achievments")]
	[InlineData ("submit_btn", "leaderBoard")]
	[InlineData ("IAP_btn", "store")]
	public void AMenuButtonOpensItsScreenWithAClick (string button, string scene)
	{
		ToMenu ();
		string printed = Type ("click menu_input " + button, "frames 1");
		// The click sound prints before the scene load, on adjacent lines in that order.
		Assert.Contains ("[sound] button_click\n[scene] " + scene + "\n", printed.Replace ("\r", ""));
	}

	[Theory]
	[InlineData ("About_btn", "click menu_input About_back")]
	[InlineData ("help_btn", "click menu_input help_back")]
	[InlineData ("About_btn", "key Escape")]
	[InlineData ("help_btn", "key Escape")]
	[InlineData ("Achievments", "key Escape")]
	public void BackOrEscapeReturnsToTheMenu (string button, string back)
	{
		ToMenu ();
		Type ("click menu_input " + button, "frames 1");
		Assert.Contains ("[scene] menu", Type (back, "frames 1"));
	}

	[Fact]
	public void MoreGamesRateUsAndShareLeaveTheGame ()
	{
		ToMenu ();
		Assert.Contains ("[url] https://play.google.com/store/apps/developer?id=BralaZa", Type ("click menu_input More_games"));
		Assert.Contains ("[url] https://play.google.com/store/apps/details?id=com.bralaza.speedbusracer", Type ("click menu_input Rate_us"));
		string intent = Type ("click menu_input Share_btn");
		Assert.Contains ("[intent] android.content.Intent setAction(android.content.Intent.ACTION_SEND) setType(text/plain)", intent);
		Assert.Contains ("details?id=com.bralaza.speedbusracer)", intent);
	}

	[Fact]
	public void EscapeInTheMenuShowsTheAdThenQuits ()
	{
		ToMenu ();
		// The first Escape in the menu shows an interstitial ad without quitting. After a trip to
		// About and back the next Escape shows the ad again, and only a second Escape in a row
		// quits.
		Assert.Contains ("[ad] interstitial shown", Type ("key Escape", "frames 2"));
		Assert.False (Engine.QuitRequested);
		Type ("click menu_input About_btn", "frames 1", "click menu_input About_back", "frames 1");
		Assert.Contains ("[ad] interstitial shown", Type ("key Escape", "frames 2"));
		Type ("key Escape", "frames 1");
		Assert.True (Engine.QuitRequested);
	}

	[Fact]
	public void ExitQuits ()
	{
		ToMenu ();
		Type ("click menu_input Exit_btn");
		Assert.True (Engine.QuitRequested);
	}

	[Fact]
	public void SettingsSlideTheButtonsInAndOut ()
	{
		ToMenu ();
		Type ("click menu_input Settings_btn", "frames 30");
		// After 30 frames the settings buttons stand at y 380 for music_on and 80 for about; a
		// second click returns both to -80.
		Assert.Equal (380f, GameObject.Find ("music_on").transform.position.y);
		Assert.Equal (80f, GameObject.Find ("about").transform.position.y);
		Type ("click menu_input Settings_btn", "frames 30");
		Assert.Equal (-80f, GameObject.Find ("music_on").transform.position.y);
		Assert.Equal (-80f, GameObject.Find ("about").transform.position.y);
	}

	[Fact]
	public void MusicAndSoundTurnedOffStayOffAtTheNextStart ()
	{
		ToMenu ();
		// quit ends the game, so the second Start reads the off settings from the same prefs file.
		// After 220 frames to the menu, no sound line may print, even for the shop click.
		Type ("click menu_input Music_btn", "click menu_input Sound_btn", "quit");
		Start ();
		string printed = Type ("frames 220");
		Assert.NotNull (GameObject.Find ("music_off"));
		Assert.NotNull (GameObject.Find ("sound_off"));
		printed += Type ("click menu_input start_btn", "frames 10");
		Assert.Contains ("[scene] shop", printed);
		Assert.DoesNotContain ("[sound]", printed);
	}

	[Theory]
	[InlineData (1, true, "music_on")]
	[InlineData (2, false, "music_off")]
	[InlineData (0, true, "music_on")]
	public void TheMenuRestoresTheSavedMusicAndSound (int saved, bool on, string shown)
	{
		// A saved 0 counts as on, just like 1, and only 2 turns both off; exactly one of music_on
		// and music_off is shown.
		ToMenu (() => {
			ObscuredPrefs.SetInt ("Music", saved);
			ObscuredPrefs.SetInt ("Sound", saved);
		});
		Assert.Equal (on, menu_input.gamemusic);
		Assert.Equal (on, menu_input.gamesounds);
		Assert.NotNull (GameObject.Find (shown));
		Assert.Null (GameObject.Find (shown == "music_on" ? "music_off" : "music_on"));
	}

	[Theory]
	[InlineData (1, true)]
	[InlineData (2, false)]
	public void AScreenWithoutSettingsRestoresOnlyTheSound (int saved, bool on)
	{
		// One frame after Start the game is still on its first screen, where music stays on
		// despite the saved 2 while sound follows its saved value.
		Start (() => {
			ObscuredPrefs.SetInt ("Music", 2);
			ObscuredPrefs.SetInt ("Sound", saved);
		});
		Type ("frames 1");
		Assert.True (menu_input.gamemusic);
		Assert.Equal (on, menu_input.gamesounds);
	}
}
