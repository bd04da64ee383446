using System;
using System.IO;
using System.Linq;
using com.games.apps.main;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game from nothing, in a new data folder, as a first install would.
/// </summary>
public abstract class Play
{
	protected readonly string data = Path.Combine(Path.GetTempPath(), "resort2-test-" + Guid.NewGuid().ToString("N"));

	protected Play()
	{
		Restart();
		MainPanelActivity.signedIn = false;
		MainPanelActivity.adInterval = 3;
		MainPanelActivity.notificationsBlocked = false;
		StoreManagerScript.isRemoveAds = StoreManagerScript.isInterestialAds = StoreManagerScript.is_Cashier = false;
		UnityEngine.Random.InitState(7);
	}

	// A new start of the app on the same device: objects and static state go, the files stay.
	protected void Restart()
	{
		Host.output = null;
		Host.Reset(data);
		MainPanelActivity.asked.Clear();
		gamelogic_engine.show_fulladscounter = gamelogic_engine.full_ads_counter = 0;
		gamelogic_engine.onloadReturned = false;
		gamelogic_engine.loadedstring = null;
		saveDATA.isSaveDataOnServer = false;
		resort2_customer_manager.customer_lost = 0;
		resort2_UIManager.customer_stopped_fail_level = resort2_UIManager.customer_stopped = false;
	}

	protected static GameObject Find(string path) { return GameObject.Find(path); }

	protected static void Button(string path, string handler)
	{
		Find(path).SendMessage(handler);
		Host.Frame();
	}

	protected static void Tap(string path)
	{
		Assert.True(Host.Tap(Find(path)), "tap reached " + path);
		Host.Frame();
	}

	protected static string LabelText(string path) { return Find(path).GetComponent<UILabel>().text; }
}

/// <summary>
/// Play starts from the upgrade screen, as a player would: close the briefing, press play.
/// </summary>
public abstract class GamePlay : Play
{
	protected resort2_customer_manager manager;
	protected resort2_Level_manager table;
	protected resort2_player player;

	protected void StartLevel(int level)
	{
		Scenes.Boot(level);
		Button("UI Root", "close_brief1");
		Host.Run(0.5f);
		Button("UI Root", "start_game");
		Host.Run(1f);
		Assert.Equal("resort2_gameplay", Application.loadedLevelName);
		manager = Host.FindComponent<resort2_customer_manager>();
		table = manager.GetComponent<resort2_Level_manager>();
		player = Host.FindComponent<resort2_player>();
	}

	// Guests come in this order of types (1 normal, 2 sofa, 3 couple) with these order counts.
	protected void NextGuests(int[] types, int[] orders, params string[] items)
	{
		table.custType.InsertRange(0, types);
		table.custOrderNO.InsertRange(0, orders);
		table.custItemNO.InsertRange(0, items);
	}

	protected static void Until(Func<bool> done, float seconds = 40f)
	{
		for (float t = 0; t < seconds && !done(); t += Host.frameSeconds) Host.Frame();
		Assert.True(done());
	}

	protected static resort2_customer Guest(string name) { return Find(name).GetComponent<resort2_customer>(); }

	protected static bool Asks(string guest, string item)
	{
		resort2_customer c = Find(guest)?.GetComponent<resort2_customer>();
		return c != null && c.requesting_item && c.food_req_list[0] == item;
	}

	// The next guest at reception gets the room; returns its name once it asks for its bag.
	protected string CheckIn(string room)
	{
		Until(() => manager.customer_onreception.Count > 0 && Find("room_black_screen") != null);
		string guest = manager.customer_onreception[0];
		Tap(room);
		Until(() => Guest(guest).requesting_item);
		return guest;
	}

	// Checks the next guest in to the room, then brings it its bag from the carpet.
	protected string CheckInWithBag(string room)
	{
		string guest = CheckIn("rooms/" + room);
		Trips("trolly_on_carpet/lugg" + room.Substring(4), "rooms/" + room);
		return guest;
	}

	// Taps in order, then lets the player walk them all.
	protected void Trips(params string[] taps)
	{
		foreach (string tap in taps) Tap(tap);
		Until(() => player.Food_counter_name_list.Count == 0 && Host.FindComponent<resort2_wayPointHolder>().destination_point_name == string.Empty);
	}
}
