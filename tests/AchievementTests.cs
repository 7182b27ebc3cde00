/*
 * Earns the same achievement id twice in a row and expects its saved pref to read 1 and its
 * message and sound to print once each.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Xunit;

public class AchievementTests : Play
{
	[Fact]
	public void AnIdEarnedTwiceIsSavedAndAnnouncedOnce ()
	{
		Start ();
		// One frame is stepped first so the achievement calls run on a started game.
		Type ("frames 1");
		Achievement_manager.Instance.EarnedAcheivments ("Crash");
		Achievement_manager.Instance.EarnedAcheivments ("Crash");
		string printed = Printed;
		Assert.Equal (1, ObscuredPrefs.GetInt ("Achievement_Crash"));
		Assert.Equal (1, Count (printed, "Achievement earned: Crash"));
		Assert.Equal (1, Count (printed, "[sound] achievement"));
	}

}
