/*
 * Tests walk through the shop, the store and the map select the way a user would. Each test funds
 * the run by putting "Cash" into ObscuredPrefs in the callback ToMenu runs, then opens the shop
 * with ToShop. Results are checked through Type's printed output, the scene objects and the stored
 * prefs. Engine.Reset divides a test into separate starts, and the stored prefs carry over between
 * them.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class ShopTests : Play
{
	/// <summary>
	/// The two frames after the start click let the shop's objects exist before any test looks them
	/// up.
	/// </summary>
	void ToShop (int cash)
	{
		ToMenu (() => ObscuredPrefs.SetInt ("Cash", cash));
		Type ("click menu_input start_btn", "frames 2");
	}

	[Fact]
	public void TheFirstBusIsFreeAndPlayGoesToTheMapSelect ()
	{
		ToShop (100);
		Assert.Null (GameObject.Find ("buy"));
		Assert.Contains ("Bus_Lvl_002: at (20.0, 0.0, 0.0) rotated (0.0, 10.3, 0.0)", Type ("frames 60", "show Bus_Lvl_002"));
		Assert.Contains ("[scene] select_map", Type ("click shop play_btn", "frames 1"));
	}

	[Theory]
	[InlineData (2, 2500)]
	[InlineData (3, 7500)]
	[InlineData (4, 15000)]
	[InlineData (5, 20000)]
	[InlineData (6, 30000)]
	public void EachBusHasItsPriceAndIsOwnedOnceBought (int bus, int price)
	{
		ToShop (30000);
		// Each step right is expected to sound twice, so reaching bus 4 takes 3 steps and 6
		// sounds.
		Assert.Equal (2 * (bus - 1), Count (Browse ("right", bus - 1), "[sound] bus_selection"));
		Assert.NotNull (GameObject.Find ("buy"));
		// While the bus is unbought, play must not open the map select.
		Assert.DoesNotContain ("select_map", Type ("click shop play_btn", "frames 1"));
		Assert.Contains ("Buses:" + price, Type ("click Buses Buy_Btn", "frames 1"));
		Assert.Null (GameObject.Find ("buy"));
		// For bus 3 at 7500, the cash label, the stored Cash and this value all become 22500.
		Assert.Equal ("" + (30000 - price), GameObject.Find ("cash").GetComponent<UnityEngine.UI.Text> ().text);
		Assert.Equal (1, ObscuredPrefs.GetInt ("P"));
		Assert.Equal (bus, ObscuredPrefs.GetInt ("Player_Buses1"));
		Assert.Equal (30000 - price, ObscuredPrefs.GetInt ("Cash"));
		Assert.Contains ("[scene] select_map", Type ("click shop play_btn", "frames 1"));
		// active_bus counts from zero, so bus 3 is index 2.
		Assert.Equal (bus - 1, shop_script.active_bus);
	}

	[Fact]
	public void BuyingWithTooLittleCashShowsAMessageThatGoesAway ()
	{
		// 2499 is one short of bus 2's price of 2500.
		ToShop (2499);
		Browse ("right", 1);
		Assert.Contains ("You Don't have enough money to buy this BUS", Type ("click Buses Buy_Btn"));
		Assert.NotNull (GameObject.Find ("nocash"));
		Assert.NotNull (GameObject.Find ("buy"));
		Type ("frames 40");
		Assert.Null (GameObject.Find ("nocash"));
		Assert.Equal (2499, ObscuredPrefs.GetInt ("Cash"));
	}

	[Fact]
	public void ABoughtBusIsStillOwnedAfterANewStart ()
	{
		ToShop (2500);
		Browse ("right", 1);
		// The purchase is expected to survive quitting and the reset that follows.
		Type ("click Buses Buy_Btn", "frames 1", "quit");
		Engine.Reset ();
		// With no cash, only ownership can hide the buy button.
		ToShop (0);
		Browse ("right", 1);
		Assert.Null (GameObject.Find ("buy"));
		Browse ("left", 1);
		Assert.Null (GameObject.Find ("buy"));
		// Two more steps reach bus 4, which is still unbought.
		Browse ("right", 2);
		Assert.NotNull (GameObject.Find ("buy"));
	}

	[Fact]
	public void TheStoreShowsTheCashAndReturnsToTheShop ()
	{
		ToShop (1234);
		Assert.Contains ("[scene] store", Type ("click shop IAP_btn", "frames 1"));
		Type ("frames 1");
		// The store prints the cash after a leading ": ".
		Assert.Equal (": 1234", GameObject.Find ("cash").GetComponent<UnityEngine.UI.Text> ().text);
		Assert.Contains ("[scene] shop", Type ("click store Close_btn", "frames 1"));
		Type ("click shop IAP_btn", "frames 2");
		Assert.Contains ("[scene] shop", Type ("key Escape", "frames 1"));
	}

	[Fact]
	public void TheNightMapIsLockedUntilBoughtWithCash ()
	{
		// 4999 is one short of the night map's price.
		ToShop (4999);
		Type ("click shop play_btn", "frames 2");
		Assert.Equal ("", Type ("click select_map night", "frames 1"));
		Assert.Contains ("You dont have enought cash", Type ("click select_map Buy_map"));
		Assert.NotNull (GameObject.Find ("nocash"));
		Type ("frames 40");
		Assert.Null (GameObject.Find ("nocash"));
		Assert.Contains ("[scene] shop", Type ("key Escape", "frames 1"));

		Engine.Reset ();
		// 5000 buys the night map exactly and leaves no cash.
		ToShop (5000);
		Type ("click shop play_btn", "frames 2", "click select_map Buy_map", "frames 1");
		Assert.Equal (1, ObscuredPrefs.GetInt ("Night_map"));
		Assert.Equal (0, ObscuredPrefs.GetInt ("Cash"));
		Assert.Null (GameObject.Find ("night_lock"));
		Assert.True (GameObject.Find ("night").GetComponent<UnityEngine.UI.Button> ().enabled);
		Assert.Contains ("[scene] night_car", Type ("click select_map night", "frames 1"));
	}

	[Fact]
	public void TheDayMapIsOpen ()
	{
		ToShop (0);
		Type ("click shop play_btn", "frames 2");
		Assert.Contains ("[scene] car", Type ("click select_map Day", "frames 1"));
	}

}
