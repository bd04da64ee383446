/*
 * Drives the upgrade scene: the briefing, buying counter upgrades with coins, the timed upgrade,
 * and finishing it early with gems. It also checks how a running timer resumes after a restart,
 * either from the notifications file or from a saved start time. Tests boot a level, close the
 * briefing, tap counters and press buttons, then read PlayerPrefs, labels and resort2_store
 * arrays, where counter4 sits at index 3 and its timer uses id 1004.
 */
using System;
using System.IO;
using System.Text.Json;
using System.Collections.Generic;
using com.games.apps.main;
using UnityEngine;
using Xunit;

public class UpgradeTests : Play
{
	/// <summary>
	/// Counter colliders stay disabled while the briefing is open, so the briefing is closed and
	/// half a second is run before the tap. buy_yes then confirms the purchase.
	/// </summary>
	void Buy(string counter)
	{
		Button("UI Root", "close_brief1");
		Host.Run(0.5f);
		Tap("all_counters/" + counter);
		Button("UI Root", "buy_yes");
	}

	[Fact]
	public void Briefing_shows_the_levels_target_and_customers_and_what_is_open()
	{
		Scenes.Boot(3);
		Assert.Equal("3", LabelText("UI Root/briefing/Panel/level_no"));
		Assert.Equal("52", LabelText("UI Root/briefing/Panel/target_value"));
		Assert.Equal("4", LabelText("UI Root/briefing/Panel/customer_value"));
		Assert.Null(Find("all_counters/counter1"));
		Assert.NotNull(Find("all_counters/counter4"));
		Assert.Null(Find("all_counters/counter9"));
		Assert.NotNull(Find("room14"));
		Assert.False(Find("all_counters/counter4").GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void Labels_follow_the_chosen_language()
	{
		Scenes.Boot(1);
		// The language is stored before the scene loads, so the labels come up in German from the
		// start.
		PlayerPrefs.SetString("language_select", "german");
		Application.LoadLevel("resort2_upgrade");
		Assert.Equal("Ziel :", LabelText("UI Root/briefing/Panel/Target_text"));
		Button("UI Root", "close_brief1");
		Host.Run(0.5f);
		Tap("all_counters/counter7");
		Assert.Equal("Upgrade erhöht Ihren Gewinn um 25%", LabelText("UI Root/upgrade_prompt/Panel/up_text"));
	}

	[Fact]
	public void Buying_with_coins_runs_the_timer_then_raises_the_level()
	{
		Scenes.Boot(3);
		Buy("counter4");
		// The 180-coin price is taken at once and the prompt closes. The timer starts at 3:00, so
		// two seconds later it reads 2:58; after 179 more, 181 in all, the level has gone from 1
		// to 2.
		Assert.Equal(1300 - 180, PlayerPrefs.GetInt("Total_money"));
		Assert.Null(Find("UI Root/upgrade_prompt"));
		Host.Run(2f);
		Assert.Equal("2:58", Find("all_counters/counter4/timer_on/timer_value").GetComponent<TextMesh>().text);
		Host.Run(179f);
		Assert.Equal(2, PlayerPrefs.GetInt("resort2_Food4_upgrade"));
		Assert.NotNull(Find("all_counters/counter4/upgrade2"));
		Assert.Null(Find("all_counters/counter4/timer_on"));
	}

	[Fact]
	public void A_counter_past_level_three_prices_its_next_level_from_its_own_entry()
	{
		Scenes.Boot(3);
		resort2_upgrade_detail detail = Find("all_counters/counter4").GetComponent<resort2_upgrade_detail>();
		// The fields are changed and upgrade_amount_set is called before the tap, so the prompt
		// prices the step from level 3 out of upgrade_amount_arr[2].
		detail.max_upgrade = 5;
		detail.current_upgrade = 3;
		detail.upgrade_amount_arr[2] = 700;
		detail.upgrade_amount_set();
		Button("UI Root", "close_brief1");
		Host.Run(0.5f);
		Tap("all_counters/counter4");
		Assert.Equal("700", LabelText("UI Root/upgrade_prompt/Panel/amount"));
	}

	[Fact]
	public void Too_few_coins_opens_the_coins_panel_and_charges_nothing()
	{
		Scenes.Boot(3);
		// 100 coins is below the 180 price, so nothing is charged and the counter's timer flag
		// stays off.
		PlayerPrefs.SetInt("Total_money", 100);
		Buy("counter4");
		Assert.NotNull(Find("UI Root/no_enough_coins"));
		Assert.Equal(100, PlayerPrefs.GetInt("Total_money"));
		Assert.False(Host.FindComponent<resort2_store>().counter_timer_check[3]);
		Button("UI Root", "close_enough_coin");
		Assert.Null(Find("UI Root/no_enough_coins"));
	}

	[Fact]
	public void Finishing_now_costs_minutes_plus_one_gems_and_completes_the_upgrade()
	{
		Scenes.Boot(3);
		Buy("counter4");
		// After 1.5 of the 180 seconds about 178 remain: two whole minutes plus one gives the 3
		// gems shown. Paying completes the upgrade and removes entry 1004 from the notifications
		// file.
		Host.Run(1.5f);
		Tap("all_counters/counter4");
		Assert.NotNull(Find("UI Root/finish_now"));
		Assert.Equal("3", LabelText("UI Root/finish_now/Panel/gems"));
		Button("UI Root", "finish_gem_fn");
		Assert.Equal(7, PlayerPrefs.GetInt("Total_gem"));
		Assert.Equal(2, PlayerPrefs.GetInt("resort2_Food4_upgrade"));
		Assert.Null(Find("UI Root/finish_now"));
		Assert.DoesNotContain("1004", File.ReadAllText(Path.Combine(data, "notifications.json")));
	}

	[Fact]
	public void Too_few_gems_opens_the_gems_panel()
	{
		Scenes.Boot(3);
		Buy("counter4");
		// Gems are cut to 1 after buying, below the 3 needed, so the level stays at 1.
		PlayerPrefs.SetInt("Total_gem", 1);
		Host.Run(1.5f);
		Tap("all_counters/counter4");
		Button("UI Root", "finish_gem_fn");
		Assert.NotNull(Find("UI Root/no_enough_gems"));
		Assert.Equal(1, PlayerPrefs.GetInt("resort2_Food4_upgrade"));
		Button("UI Root", "close_enough_gems");
		Assert.Null(Find("UI Root/no_enough_gems"));
	}

	void MoveNotification(string id, long secondsLeft)
	{
		string file = Path.Combine(data, "notifications.json");
		Dictionary<string, long> due = JsonSerializer.Deserialize<Dictionary<string, long>>(File.ReadAllText(file));
		due[id] = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + secondsLeft;
		File.WriteAllText(file, JsonSerializer.Serialize(due));
	}

	[Fact]
	public void A_timer_goes_on_after_a_restart_through_the_notification_and_on_focus()
	{
		Scenes.Boot(3);
		Buy("counter4");
		// After the restart the remaining time reads 170 to 180 seconds. Moving the due time to 20
		// seconds ahead and regaining focus brings it to 19 to 20, and a due time in the past
		// completes the upgrade on the next boot.
		Restart();
		Scenes.Boot(3);
		Assert.InRange(Host.FindComponent<resort2_store>().get_previous_time[3], 170, 180);
		MoveNotification("1004", 20);
		Host.Focus(true);
		Assert.InRange(Host.FindComponent<resort2_store>().get_previous_time[3], 19, 20);
		MoveNotification("1004", -1);
		Restart();
		Scenes.Boot(3);
		Assert.Equal(2, PlayerPrefs.GetInt("resort2_Food4_upgrade"));
	}

	[Fact]
	public void With_notifications_blocked_the_timer_goes_on_from_the_saved_start_time()
	{
		// With notifications blocked, none is set up and the remaining time comes from Date2_1004,
		// a DateTime in binary form. A start 150 seconds ago leaves about 30 of 180, so 31 more
		// seconds finish the upgrade.
		MainPanelActivity.notificationsBlocked = true;
		Scenes.Boot(3);
		Buy("counter4");
		Assert.DoesNotContain(MainPanelActivity.asked, a => a.StartsWith("setupNotification"));
		Restart();
		PlayerPrefs.SetString("Date2_1004", DateTime.Now.AddSeconds(-150).ToBinary().ToString());
		Scenes.Boot(3);
		Assert.InRange(Host.FindComponent<resort2_store>().get_previous_time[3], 27, 30);
		Host.Run(31f);
		Assert.Equal(2, PlayerPrefs.GetInt("resort2_Food4_upgrade"));
	}

	[Fact]
	public void Unlock_notice_shows_once_after_the_briefing_closes()
	{
		// At level 11 the unlock notice waits until the briefing closes, and reloading the scene
		// does not show it again.
		Scenes.Boot(11);
		Assert.Null(Find("UI Root/notify_panel"));
		Button("UI Root", "close_brief1");
		Host.Run(0.5f);
		Assert.Equal("unlock_notice2", Find("UI Root/notify_panel/Panel/img").GetComponent<UI2DSprite>().sprite2D.name);
		Button("UI Root", "close_notifyPanel");
		Host.Run(0.5f);
		Assert.Null(Find("UI Root/notify_panel"));
		Application.LoadLevel("resort2_upgrade");
		Button("UI Root", "close_brief1");
		Host.Run(0.5f);
		Assert.Null(Find("UI Root/notify_panel"));
	}

	[Fact]
	public void Prompts_close_and_the_buttons_go_to_play_and_home()
	{
		Scenes.Boot(3);
		Button("UI Root", "close_brief1");
		Host.Run(0.5f);
		Tap("all_counters/counter4");
		// After 0.2 seconds the closed prompt has re-enabled the counter. start_game loads
		// gameplay within a second and records a saveGameState request on MainPanelActivity, while
		// home_back loads the home scene.
		Button("UI Root", "close_upgrade");
		Host.Run(0.2f);
		Assert.Null(Find("UI Root/upgrade_prompt"));
		Assert.True(Find("all_counters/counter4").GetComponent<BoxCollider2D>().enabled);
		Button("UI Root", "start_game");
		Host.Run(1f);
		Assert.Equal("resort2_gameplay", Application.loadedLevelName);
		Assert.Contains("saveGameState(ResortTycoon)", MainPanelActivity.asked);
		Application.LoadLevel("resort2_upgrade");
		Button("UI Root", "home_back");
		Assert.Equal("home", Application.loadedLevelName);
	}
}
