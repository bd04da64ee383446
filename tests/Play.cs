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
