/*
 * Checks how a level ends: the payout added to Total_money, stars and unlocks, failure below the
 * target, and what happens when time runs out.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LevelEndTests : GamePlay
{
	[Fact]
	public void Level_one_played_by_the_example_script_completes_and_pays_out()
	{
		// The console is redirected so that Program.Main reads the level1.txt script and its
		// printed lines can be searched; finally restores both streams.
		TextReader input = Console.In;
		TextWriter screen = Console.Out, printed = new StringWriter();
		Console.SetIn(new StreamReader(Path.Combine(AppContext.BaseDirectory, "level1.txt")));
		Console.SetOut(printed);
		try { Program.Main(new[] { "1", "--data", data, "--seed", "1" }); }
		finally { Console.SetIn(input); Console.SetOut(screen); }
		Assert.Contains("shown: decor/carpet/upgrade1", printed.ToString());
		Assert.Contains("Player/p_img/cart: cart1_front", printed.ToString());
		Assert.Equal("resort2_upgrade", Application.loadedLevelName);
		Assert.Equal(2, home_script.mode4_level_no);
		// The start money of 1300, plus the 94 collected, plus the bonus amount.
		Assert.Equal(1300 + 94 + resort2_customer_manager.bonus_amount, PlayerPrefs.GetInt("Total_money"));
		Assert.True(PlayerPrefsX.GetBoolArray("mode4_level_unlock_key")[1]);
		Assert.Equal(2, PlayerPrefsX.GetIntArray("mode4_level_star_key")[0]);
		Assert.Equal(1, gamelogic_engine.show_fulladscounter);
	}

	/// <summary>
	/// Sets the money collected, then calls the level-end check directly instead of playing the
	/// level.
	/// </summary>
	void End(int money)
	{
		player.player_collect_money = money;
		Find("UI Root").GetComponent<resort2_UIManager>().comp_level_category();
	}

	[Fact]
	public void Short_of_the_target_the_level_fails_and_pays_nothing()
	{
		StartLevel(1);
		// Level 1's target is 48, so 47 falls one short and fails with nothing paid.
		End(47);
		Assert.NotNull(Find("UI Root/failed"));
		Assert.Null(Find("UI Root/complete"));
		Assert.Equal(1300, PlayerPrefs.GetInt("Total_money"));
		Button("UI Root", "back_to_upgrade");
		Assert.Equal(1, home_script.mode4_level_no);
	}

	[Fact]
	public void Stars_are_kept_when_better()
	{
		StartLevel(1);
		// 96 is level 1's maximum and gives 3 stars. The later 48 just meets the target and
		// completes the level without lowering the stars. Both payouts are added: 1300 + 96 + 48.
		End(96);
		Assert.Equal(3, PlayerPrefsX.GetIntArray("mode4_level_star_key")[0]);
		Button("UI Root", "back_to_upgrade");
		home_script.mode4_level_no = 1;
		Application.LoadLevel("resort2_gameplay");
		Host.Frame();
		player = Host.FindComponent<resort2_player>();
		End(48);
		Assert.NotNull(Find("UI Root/complete"));
		Assert.Equal(3, PlayerPrefsX.GetIntArray("mode4_level_star_key")[0]);
		Assert.Equal(1300 + 96 + 48, PlayerPrefs.GetInt("Total_money"));
	}

	[Fact]
	public void Time_running_out_with_guests_inside_fails_once_they_have_left()
	{
		StartLevel(3);
		CheckIn("rooms/room13");
		// With 1 second left, the level times out with two guests still inside. It fails only once
		// they have left, within 45 seconds, and no third guest is spawned after the timeout.
		Find("UI Root").GetComponent<resort2_UIManager>().time_left = 1;
		Host.Run(1.1f);
		Assert.True(resort2_customer_manager.isTimeOut);
		Assert.Equal(2, resort2_UIManager.customer_leftAfterTime);
		Assert.Null(Find("UI Root/failed"));
		Until(() => Find("UI Root/failed") != null, 45f);
		Assert.Null(Find("cust3"));
	}

	[Fact]
	public void Time_running_out_with_nobody_inside_fails_at_once()
	{
		StartLevel(3);
		// With nobody inside, the level fails as soon as time runs out, and no guest arrives in
		// the next 5 seconds.
		Find("UI Root").GetComponent<resort2_UIManager>().time_left = 1;
		Host.Run(1.1f);
		Assert.NotNull(Find("UI Root/failed"));
		Host.Run(5f);
		Assert.Null(Find("cust1"));
	}
}
